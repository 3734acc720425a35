namespace BelviLix
{
    /// <summary>
    /// The fields the newer keyed form (AbstractManualViewModel) shows and requires, beside the ones above.
    /// </summary>
    public partial class NewTransactionFieldsVisibilityViewModel
    {
        /// <summary>
        /// A sale may switch between card and check.
        /// </summary>
        public bool PaymentMethodSelectorVisible => Type == TransactionProcessType.Charge;

        public bool ClickingIconChangesPaymentType => PaymentMethodSelectorVisible;

        /// <summary>
        /// A post-authorization is entered with the authorization code obtained.
        /// </summary>
        public bool AuthCodeVisible => Type == TransactionProcessType.PostAuth;

        public bool DiscountVisible => false;

        public bool AvsStreetVisible => AddressVisible;

        public bool AvsZipVisible => ZipCodeVisible;

        public bool CardNumberRequired => CardNumberVisible;

        public bool ExpDateRequired => ExpDateVisible;

        public bool ReferenceNumberRequired => ReferenceNumberVisible;

        public bool CVVRequired => false;

        public bool CountryRequired => false;

        public bool ZipCodeRequired => false;

        public bool AddressRequired => false;

        public bool AccountNameRequired => true;

        public bool AccountNumberRequired => true;

        public bool RoutingNumberRequired => true;
    }
}
