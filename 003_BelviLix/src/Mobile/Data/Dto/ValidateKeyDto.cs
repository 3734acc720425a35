/*
 * Result of validating a key. It extends BaseDto with AVS and CVV results, Signature, Pin and
 * NoCVM flags for credit and debit, merchant profile and receipt text, capability flags and
 * account dates.
 */
using BelviLix.Mobile.Data.Model;

namespace BelviLix.Mobile.Data.Dto
{
    public class ValidateKeyDto : BaseDto
    {
        public xAvsResultCode xAvsResultCode { get; set; }
        /// <summary>
        /// xAvsResult and xCvvResult are plain strings here, while CreateTransactionDtoBase uses
        /// CleanString for the same names, so the two classes don't share a type for these values.
        /// </summary>
        public string xAvsResult { get; set; }
        public string xCvvResultCode { get; set; }
        public string xCvvResult { get; set; }
        public bool xCreditSignature { get; set; }
        public bool xCreditPin { get; set; }
        public bool xCreditNoCVM { get; set; }
        public bool xDebitSignature { get; set; }
        public bool xDebitPin { get; set; }
        public bool xDebitNoCVM { get; set; }
        public string xReceiptFooter1 { get; set; }
        public string xMerchantDBA { get; set; }
        public string xMerchantAddress { get; set; }
        public string xMerchantAddress2 { get; set; }
        public string xMerchantCity { get; set; }
        public string xMerchantState { get; set; }
        public string xMerchantZip { get; set; }
        public string xMerchantPhone { get; set; }
        public bool xDebug { get; set; }
        public string xMerchantLanguage { get; set; }
        public string xMerchantCurrency { get; set; }
        public bool xPESupportsCAID { get; set; }
        public bool xPESupportsPinBypass { get; set; }
        public string xMerchantEmail { get; set; }
        /// <summary>
        /// xMerchantID is an int, while the other merchant fields are strings.
        /// </summary>
        public int xMerchantID { get; set; }
        public bool xBatchReportingEnabled { get; set; }
        public xDate xDate { get; set; }
        public bool xACHEnabled { get; set; }
        public xAccountCreationDate xAccountCreationDate { get; set; }
    }
}
