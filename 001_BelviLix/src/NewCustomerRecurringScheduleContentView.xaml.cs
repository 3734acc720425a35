/*
 * Wires the tooltip icons of the new customer recurring schedule section to a callback supplied by
 * the caller. InitViewModel applies the layout, then assigns the view model and stores the
 * callback, and only then attaches tap handlers and view model subscriptions. Each handler passes
 * its fixed help text and the tapped icon so the caller can place the message.
 */
using System;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Domain;
using Xamarin.Essentials;

namespace BelviLix
{
    public partial class NewCustomerRecurringScheduleContentView : BindableContentView<NewCustomerViewModel>
    {

        public NewCustomerRecurringScheduleContentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The callback receives the message text and the tapped icon, which serves as the anchor.
        /// </summary>
        public delegate void ShowTooltipMessageDelegate(string text, Image clickedImageView);

        private ShowTooltipMessageDelegate ShowTooltipMessage;

        public void InitViewModel(NewCustomerViewModel viewModel, ShowTooltipMessageDelegate showTooltipMessage)
        {
            // The layout comes from the passed view model before ViewModel is set.
            SetLayout(viewModel);

            ViewModel = viewModel;
            // Must be stored before the handlers are attached, since every handler calls it
            // directly.
            ShowTooltipMessage = showTooltipMessage;

            SetCommandOnControls();
            SubscribeToViewModel();
            CallOnBindingContextChanged();
        }

        private void SetCommandOnControls()
        {
            // Handlers are added with += and not removed here, so each InitViewModel call adds
            // another set, and one tap then shows the tooltip once per call.
            AfterMaxRetriesActionTypeTooltip.Tapped += AfterMaxRetriesActionTypeTooltipClick;
            FailedTransactionRetryTimesTooltip.Tapped += FailedTransactionRetryTimesTooltipClick;
            FrequencyTooltip.Tapped += FrequencyTooltipClick;
            RunAtSpecificDayTooltip.Tapped += RunAtSpecificDayTooltipClick;
            StartTooltip.Tapped += StartTooltipClick;
        }

        private void AfterMaxRetriesActionTypeTooltipClick(object sender, EventArgs e)
        {
            ShowTooltipMessage("Select what you would like to happen when we hit the Max number of retries", AfterMaxRetriesActionTypeTooltip);
        }
        private void FailedTransactionRetryTimesTooltipClick(object sender, EventArgs e)
        {
            ShowTooltipMessage("This is the number of times we will re-try a failed transaction", FailedTransactionRetryTimesTooltip);
        }
        private void FrequencyTooltipClick(object sender, EventArgs e)
        {
            ShowTooltipMessage("This is how often we will process a transaction for this customer", FrequencyTooltip);
        }
        private void RunAtSpecificDayTooltipClick(object sender, EventArgs e)
        {
            ShowTooltipMessage("This is a day of the month you would like to run a transaction for this customer", RunAtSpecificDayTooltip);
        }
        private void StartTooltipClick(object sender, EventArgs e)
        {
            ShowTooltipMessage("This will run one time, completing either a Sale/Auth and/or a Refund, before any schedule starts", StartTooltip);
        }
    }
}
