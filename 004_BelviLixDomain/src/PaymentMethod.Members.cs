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
    }
}
