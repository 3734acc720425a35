/*
 * Shows a transaction's details and turns the view model's ShowDisclaimer events into a snackbar
 * message placed by the button for the action in question. The handler is attached in
 * SubscribeToViewModel and detached in UnsubscribeFromViewModel, so the two overrides must stay
 * paired. If the handler were attached twice, each disclaimer would be shown twice.
 */
using Xamarin.Forms;
using System;
using BelviLix.Data;

namespace BelviLix
{
    /// <summary>
    /// Represents a page which presents Details of transaction to user
    /// </summary>
    public partial class HistoryDetailsPage : BindableNavigablePage<HistoryDetailsViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BelviLix.HistoryDetailsPage"/> class.
        /// </summary>
        /// <param name="vm">Viewmodel.</param>
        public HistoryDetailsPage(HistoryDetailsViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

        protected override void SubscribeToViewModel()
        {
            base.SubscribeToViewModel();

            ViewModel.ShowDisclaimer += ViewModel_ShowDisclaimer;
        }

        protected override void UnsubscribeFromViewModel()
        {
            base.UnsubscribeFromViewModel();

            // Removing the same method group detaches the handler added in SubscribeToViewModel,
            // so the view model no longer calls into this page.
            ViewModel.ShowDisclaimer -= ViewModel_ShowDisclaimer;
        }

        private void ViewModel_ShowDisclaimer(HistoryDetailsViewModel.DisclaimerType type, string msg)
        {
            // Each disclaimer type maps to exactly one button, and CenterWith receives that button
            // together with the message.
            switch (type)
            {
                case HistoryDetailsViewModel.DisclaimerType.Refund:
                    snackbar.CenterWith(refundButton, msg);
                    break;
                case HistoryDetailsViewModel.DisclaimerType.Void:
                    snackbar.CenterWith(voidButton, msg);
                    break;
                case HistoryDetailsViewModel.DisclaimerType.Adjust:
                    snackbar.CenterWith(adjustButton, msg);
                    break;
                case HistoryDetailsViewModel.DisclaimerType.Capture:
                    snackbar.CenterWith(captureButton, msg);
                    break;
                default:
                    // Any type not listed above leaves the snackbar untouched.
                    Guard.ThrowInDebug<NotImplementedException>(true, "Unsupported DisclaimerType type: " + type);
                    break;
            }
        }
    }
}
