/*
 * Carries a receipt's values as plain settable strings; nothing here parses, checks or formats
 * them, so each must be set in the form the message should show.
 */
namespace BelviLix.Domain.Models
{
    /// <summary>
    /// The values SendSMSService fills into the receipt text template, one per finished transaction.
    /// </summary>
    public class Variables
    {
        public string Card { get; set; }
        /// <summary>
        /// Set separately from XMaskedCardNumber; neither is derived from the other here.
        /// </summary>
        public string CardLast4Digits { get; set; }
        public string Command { get; set; }
        public string Merchantname { get; set; }
        public string Origtype { get; set; }
        public string OrigAuthRevisedDate { get; set; }
        public string Refnum { get; set; }
        public string Requestor { get; set; }
        public string PaymentDate { get; set; }
        public string PaymentSiteName { get; set; }
        public string TransactionId { get; set; }
        /// <summary>
        /// Text, not a number, so the amount's formatting is fixed by whoever fills it.
        /// </summary>
        public string XAmount { get; set; }
        public string XBillFirstName { get; set; }
        public string XBillLastName { get; set; }
        public string XEmail { get; set; }
        public string XExp { get; set; }
        public string XMaskedCardNumber { get; set; }
        public string XZip { get; set; }
        public string Xinvoice { get; set; }
        public string XauthCode { get; set; }
    }
}
