using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// The fast link's total amount, made by its module (DeepLinkFastModule) with a plain amount
    /// and the domain's default fee, tax and tip caches: it shows the link's amount (AmountFormatter)
    /// and lets the screen go on only with an amount (EnableNextButton).
    /// </summary>
    public partial class DeepLinkFastTotalAmountViewModel
    {
        private bool isNextButtonEnabled;

        public DeepLinkFastTotalAmountViewModel()
            : base(new ChargeAmountViewModel(),
                   new DBADropdownViewModel(DIContainer.Instance.Resolve<IPrincipalService>(), DIContainer.Instance.Resolve<IAuthenticationService>()),
                   new DefaultConvenienceFeeCache(), new DefaultSalesTaxCache(), new DefaultTipCache())
        {
            Kickstarter = DIContainer.Instance.Resolve<IDeepLinkFastKickstarter>();
            AmountFormatter = new LinkAmount(ChargeAmountModel);
            Kickstarter.OnNewDeepLinkParameters += Kickstarter_OnNewDeepLinkParameters;
        }

        LinkAmount AmountFormatter { get; }

        public bool IsNextButtonEnabled
        {
            get => isNextButtonEnabled;
            private set => SetProperty(ref isNextButtonEnabled, value);
        }

        void EnableNextButton(bool enable) => IsNextButtonEnabled = enable;

        /// <summary>The amount shown, set as the link gives it.</summary>
        class LinkAmount
        {
            private readonly ChargeAmountViewModel amountModel;

            public LinkAmount(ChargeAmountViewModel amountModel) => this.amountModel = amountModel;

            public decimal Amount
            {
                set => amountModel.AmountNumeric = (double)value;
            }
        }
    }
}
