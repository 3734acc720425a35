/*
 * Holds the fields of a created transaction. CreateTransactionDto adds nothing to
 * CreateTransactionDtoBase, so code can use the concrete type while the shared fields stay on the
 * base, which itself extends BaseDto.
 */
using BelviLix.Mobile.Data.Model;

namespace BelviLix.Mobile.Data.Dto
{
    public class CreateTransactionDto : CreateTransactionDtoBase { }

    public class CreateTransactionDtoBase : BaseDto
    {
        public string xExp { get; set; }
        public xDate xDate { get; set; }
        public string xAuthCode { get; set; }
        public string xBatch { get; set; }
        public xAvsResultCode xAvsResultCode { get; set; }
        public CleanString xAvsResult { get; set; }
        public string xCvvResultCode { get; set; }
        public CleanString xCvvResult { get; set; }
        /// <summary>
        /// xAuthAmount is text, not a number, so any arithmetic on it needs parsing first.
        /// </summary>
        public string xAuthAmount { get; set; }
        public string xToken { get; set; }
        public string xMaskedCardNumber { get; set; }
        public string xCardType { get; set; }
        public string xAccountNumber { get; set; }
        public string xInvoice { get; set; }
        public string xName { get; set; }
        public string xCurrency { get; set; }
        public string xEntryMethod { get; set; }
        public string xRefNumCurrent { get; set; }
    }
}
