/*
 * Tip entry item that reports focus changes on the TipChargeAmount field to its parent
 * TipPopupPage, so the popup can adjust its scroll and buttons.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class TipItemContentView
    {
        public TipItemContentView()
        {
            InitializeComponent();
        }

        private void HandleItemClick()
        {
            // The amount entry loses focus before the checkbox is enabled, and that fires the
            // Unfocused handler below.
            TipChargeAmount.Unfocus();
            TipForTransactions.CheckBoxVisualState.Enabled = true;
        }

        private void Android_TipChargeAmount_EnsureVisibleForFocus()
        {
            TipChargeAmount.Focused += TipChargeAmount_Focused;
        }

        private void Android_TipChargeAmount_EnsureHideOnUnfocus()
        {
            TipChargeAmount.Unfocused += TipChargeAmount_Unfocused;
        }

        private void TipChargeAmount_Unfocused(object sender, FocusEventArgs e)
        {
            // The Parent as TipPopupPage check makes this a no-op for any other parent. The call
            // is queued to run on the main thread.
            Device.InvokeOnMainThreadAsync(() => (Parent as TipPopupPage)?.AdjustScrollAndDisplayingButtons(false, 0, false));
        }

        private void TipChargeAmount_Focused(object sender, FocusEventArgs e)
        {
            // Same call as on unfocus, except the first argument is true.
            Device.InvokeOnMainThreadAsync(() => (Parent as TipPopupPage)?.AdjustScrollAndDisplayingButtons(true, 0, false));
        }
    }
}
