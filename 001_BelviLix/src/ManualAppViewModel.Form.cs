using System.Threading.Tasks;
using BelviLix.Domain.Args;
using Plugin.StoreReview;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The sale, invoice and check fields of the app's keyed form, and what it reads of the app around it.
    /// </summary>
    public partial class ManualAppViewModel
    {
        private const string Settings_UpdatedSuccessfully = "Settings updated successfully";

        public TransactionCheckViewModel CheckViewModel { get; } = new TransactionCheckViewModel();

        public decimal PaymentAmountValue => (decimal)(AmountViewModel?.AmountNumeric ?? 0);
        public decimal TaxAmountValue { get; set; }
        public decimal TotalAmountValue => PaymentAmountValue + TaxAmountValue;
        public string ClientDescription { get; set; }
        public string InvoiceNumber { get; set; }
        public string CustomerNumber { get; set; }
        public string ShiftCardNumber { get; set; }
        public string CashierNumber { get; set; }

        /// <summary>
        /// The page the form is shown in: the app's main page.
        /// </summary>
        private object PageChildContentHolder => Application.Current?.MainPage;

        /// <summary>
        /// Asks whether to rate the app and opens its store page when the answer is yes.
        /// </summary>
        private async Task TryStartReviewProcessAsync()
        {
            if (await Application.Current.MainPage.DisplayAlert("Enjoying the app?", "Would you rate it in the store?", "Rate", "Not now"))
                CrossStoreReview.Current.OpenStoreReviewPage("APP_STORE_ID_PLACEHOLDER");
        }
    }

    public partial class ManualSDKViewModel
    {
        /// <summary>
        /// The user name the SDK's request gives (its device user).
        /// </summary>
        private string ManagerProvidedUserName => Flow?.SDKCreateArgs?.UserDevice;
    }

    public partial class TotalAmountViewModel
    {
        /// <summary>
        /// The card and check totals shown side by side while a check is taken, and closing them.
        /// </summary>
        public Domain.Services.ICreditCardTransactionAmountCalculation CreditCardCalculation { get; private set; }
        public Domain.Services.ICheckTransactionAmountCalculation CheckCalculation { get; private set; }

        public void Update(Domain.Services.ICreditCardTransactionAmountCalculation creditCard, Domain.Services.ICheckTransactionAmountCalculation check)
        {
            CreditCardCalculation = creditCard;
            CheckCalculation = check;
            IsCheck = true;
            OnPropertyChanged(nameof(CreditCardCalculation));
            OnPropertyChanged(nameof(CheckCalculation));
        }

        public void Close() => IsCheck = false;
    }
}
