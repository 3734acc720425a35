using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The texts the new-transaction settings pages show. The pages read them as Resources, a name their
    /// Page.Resources property takes: each page declares a Resources class of these texts, which the
    /// page's own name lookup finds first.
    /// </summary>
    public class NewTransactionSettingsTexts
    {
        public const string YesText = "Yes";
        public const string NoText = "No";
        public const string CancelButton = "Cancel";
        public const string CancelActionButton = "Cancel";
        public const string ResetButton = "Reset";
        public const string Show = "Show";
        public const string Hide = "Hide";
        public const string CaptionActions = "Actions";
        public const string CaptionHide = "Hide field";
        public const string CaptionTipPackageComponents = "the tip components";
        public const string TurnOnActionButton = "Turn on";
        public const string TurnOffActionButton = "Turn off";
        public const string MsgVisibilityConfirmation = "Do you want to {1} {0} on new transactions?";
        public const string MsgFieldAutoChange = "This field will be hidden on new transactions on this device. Do you want to continue?";
        public const string MsgChangeOrderWithProductsWarning = "Changing the order resets all new transaction settings to their defaults. Do you want to continue?";
        public const string TooltipEnableEmaiReceipts = "Receipts are sent by e-mail to the address entered on the transaction.";
        public const string TooltipEnableSMSReceipts = "Receipts are sent by text message to the phone number entered on the transaction.";
        public const string TooltipLongSMSReceiptsDescription = "When text-message receipts are on, the customer's phone number can be entered on a new transaction and the receipt is sent to it by text message. Message and data rates may apply.";
    }

    public partial class NewTransactionSettingsPage
    {
        private new class Resources : NewTransactionSettingsTexts { }
    }

    public partial class TipSettingsPage
    {
        private new class Resources : NewTransactionSettingsTexts { }
    }

    public partial class AdditionalFieldsSettingsPage
    {
        private new class Resources : NewTransactionSettingsTexts { }
    }

    public partial class ReceiptsSettingsPage
    {
        private new class Resources : NewTransactionSettingsTexts { }

        public ReceiptsSettingsPage()
        {
            InitializeComponent();
            SetTooltipClickCommands();
        }

        /// <summary>
        /// Places the message under the tooltip tapped, or above it when below is false.
        /// </summary>
        private void AdjustTooltipToIPhones(object sender, double messageHeight, bool below = true)
        {
            if (sender is VisualElement tooltip)
            {
                TooltipMessageFrame.TranslationX = tooltip.X - Constants.Ui.DefaultTooltipLeft / 2;
                TooltipMessageFrame.TranslationY = below ? tooltip.Y + tooltip.Height : tooltip.Y - messageHeight;
            }
        }
    }

    public partial class TipPopupPage : ContentPage
    {
        /// <summary>
        /// While a tip amount is edited the page keeps the amount above the keyboard and hides its buttons.
        /// </summary>
        public void AdjustScrollAndDisplayingButtons(bool editing, double keyboardHeight, bool animated)
        {
            Padding = new Thickness(0, 0, 0, editing ? keyboardHeight : 0);
        }
    }
}
