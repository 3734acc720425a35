namespace BelviLix.Mobile.SDK.Common
{
    // The SDK default app's screens it reports analytics for as they are pushed and popped
    // (DefaultApp's Nav_Pushed and Nav_Popped): plain pages, as no screen of the app opens them.

    /// <summary>The receipt screen.</summary>
    public class ReceiptScreen : BindablePage
    {
        protected override void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
        }
    }

    /// <summary>The receipt's cash payment entry.</summary>
    public class CashPaymentScreen : BindablePage
    {
        protected override void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
        }
    }

    /// <summary>The receipt's cheque payment entry.</summary>
    public class ChequePaymentScreen : BindablePage
    {
        protected override void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
        }
    }

    /// <summary>The receipt's invoice number entry.</summary>
    public class InvoicePaymentScreen : BindablePage
    {
        protected override void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
        }
    }

    /// <summary>The receipt's invoice scan (a barcode or a custom field).</summary>
    public class InvoiceScanScreen : BindablePage
    {
        protected override void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
        }
    }

    /// <summary>
    /// A transaction's result: whether it was authorized and valid, over its reference number and
    /// amount.
    /// </summary>
    public class ResultShowingScreen : BindablePage
    {
        public ResultShowingScreen(ResultShowingViewModel viewModel)
        {
            this.viewModel = viewModel;
            BindingContext = viewModel;
        }

        public ResultShowingViewModel viewModel { get; }

        public bool IsAuthorized { get; set; }

        public bool ValidTransaction { get; set; }

        protected override void InternalOnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
        }
    }

    public class ResultShowingViewModel : BaseViewModel
    {
        public string xRefNum { get; set; }

        public decimal Amount { get; set; }
    }
}
