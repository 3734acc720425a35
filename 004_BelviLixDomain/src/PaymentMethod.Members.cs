namespace BelviLix.Domain
{
    public partial class PaymentMethod
    {
        /// <summary>
        /// Whether it is its customer's default payment method.
        /// </summary>
        public bool Default { get; set; }

        /// <summary>
        /// The customer's details the method was saved with.
        /// </summary>
        public string CustomerFirstName { get; set; }
        public string CustomerMiddleInitital { get; set; }
        public string CustomerLastName { get; set; }
        public string CustomerPhone { get; set; }
        public string CustomerEmail { get; set; }
        public string CompanyName { get; set; }

        /// <summary>
        /// Whether the card's details are kept up to date by the card networks' account updater.
        /// </summary>
        public bool AccUpdaterEnabled { get; set; }

        /// <summary>
        /// The card's last four digits.
        /// </summary>
        public string Last4 => MaskedNumber?.Length >= 4 ? MaskedNumber.Substring(MaskedNumber.Length - 4) : MaskedNumber;

        /// <summary>
        /// The customer's card on file, as a schedule's payment method.
        /// </summary>
        public static PaymentMethod CARD_ON_FILE { get; } = new PaymentMethod { TokenType = TokenType.CC };
    }
}
