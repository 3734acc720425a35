/*
 * Shows the send-payment-request view and manages two tooltips, one for choosing a payment site
 * and one for a previously generated link. Showing a tooltip sizes its frame from the measured
 * message label, reveals its spacer, listens to the frame's property changes and sets the matching
 * view model flag. When the frame later becomes invisible, the handler hides the spacer, removes
 * itself and clears that flag, so each show is paired with one hide.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class SendPaymentRequestView : BindableContentView<PaymentRequestViewModel>
    {
        #region Constructor
        public SendPaymentRequestView()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Sets the view model after construction, because the constructor takes none.
        /// </summary>
        public void InitWithViewModel(PaymentRequestViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>
        /// The body is empty, so this view adds no view model subscriptions of its own.
        /// </summary>
        public override void SubscribeToViewModel()
        {

        }

        /// <summary>
        /// The body is empty, matching SubscribeToViewModel, so there is nothing to detach.
        /// </summary>
        public override void UnsubscribeFromViewModel()
        {

        }

        private void ShowSelectPaymentSiteTooltip()
        {
            // Measuring with unbounded width and height gives the label's natural size. Adding 24
            // means a label measured at 40 units makes a 64-unit frame.
            var paymentSiteTooltipSize = this.SelectPaymentSiteTooltipMessageLabel.Measure(double.PositiveInfinity, double.PositiveInfinity);
            SelectPaymentSiteTooltipMessageFrame.HeightRequest = paymentSiteTooltipSize.Request.Height + 24;
            PaymentSiteTooltipSpace.IsVisible = true;
            // The handler is subscribed on every show and removed only when the frame hides, so
            // showing twice before a hide attaches it twice.
            SelectPaymentSiteTooltipMessageFrame.PropertyChanged += SelectPaymentSiteTooltipMessageFrame_PropertyChanged;
            ViewModel.IsSelectPaymentSiteTooltipMessageVisible = true;
        }

        /// <summary>
        /// Follows the same steps as the payment site tooltip, applied to the previously generated
        /// link frame, spacer and view model flag.
        /// </summary>
        private void ShowPreviouslyGeneratedLinkTooltipTooltip()
        {
            var showPreviouslyGeneratedLinkTooltip = this.PreviouslyGeneratedLinkTooltipMessageLabel.Measure(double.PositiveInfinity, double.PositiveInfinity);
            PreviouslyGeneratedLinkTooltipMessageFrame.HeightRequest = showPreviouslyGeneratedLinkTooltip.Request.Height + 24;
            PreviouslyGeneratedLinkTooltipSpace.IsVisible = true;
            PreviouslyGeneratedLinkTooltipMessageFrame.PropertyChanged += PreviouslyGeneratedLinkTooltipMessageFrame_PropertyChanged;
            ViewModel.IsPreviouslyGeneratedLinkTooltipMessageVisible = true;
        }

        private void SelectPaymentSiteTooltipMessageFrame_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // nameof(IsVisible) yields "IsVisible", which matches the frame's own property. The
            // frame becoming visible again is ignored.
            if (e.PropertyName.Equals(nameof(IsVisible)) && ((Frame)sender).IsVisible == false)
            {
                PaymentSiteTooltipSpace.IsVisible = false;
                // Removing the handler here stops it from running again after this tooltip has
                // closed.
                SelectPaymentSiteTooltipMessageFrame.PropertyChanged -= SelectPaymentSiteTooltipMessageFrame_PropertyChanged;
                ViewModel.IsSelectPaymentSiteTooltipMessageVisible = false;
            }
        }

        private void PreviouslyGeneratedLinkTooltipMessageFrame_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Same check as the payment site handler: only a change of IsVisible to false closes
            // the link tooltip.
            if (e.PropertyName.Equals(nameof(IsVisible)) && ((Frame)sender).IsVisible == false)
            {
                PreviouslyGeneratedLinkTooltipSpace.IsVisible = false;
                PreviouslyGeneratedLinkTooltipMessageFrame.PropertyChanged -= PreviouslyGeneratedLinkTooltipMessageFrame_PropertyChanged;
                ViewModel.IsPreviouslyGeneratedLinkTooltipMessageVisible = false;
            }
        }

        #endregion
    }
}
