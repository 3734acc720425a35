/*
 * Present stores the reference number, clears any earlier signature, formats the amount and pushes
 * the page as a modal. The page hands over its pad through SetSignatureHost, and each time the pad
 * raises OnSignatureBytes the bytes are kept and the Save command re-checks whether it may run.
 * SaveSignature sends the kept bytes with the stored reference number and blocks further saves
 * until the call returns. Hide detaches the pad before the modal is popped.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The signature screen of a processed transaction: shows the amount, collects the signature
    /// bytes from the pad and sends them to the gateway against the transaction's reference
    /// number. Closing without a signature raises CloseDirectly; a saved signature raises
    /// CloseAfterCapture.
    /// </summary>
    public class SignatureViewModel : BaseViewModel
    {
        private readonly ITransactionService transactionService;
        private ISignaturePadHost signatureHost;
        private byte[] signatureBytes;
        private double referenceNumber;
        /// <summary>
        /// True while the capture call is awaited; the Save command's can-execute reads it, so a
        /// second tap cannot send the signature again during that call.
        /// </summary>
        private bool saving;

        public event Action CloseDirectly;
        public event Action CloseAfterCapture;

        public SignatureViewModel(ITransactionService transactionService, ChargeAmountViewModel chargeAmountModel)
        {
            this.transactionService = transactionService;
            ChargeAmountModel = chargeAmountModel;

            // Save may run only with non-empty bytes and no capture in progress; because this
            // check is not re-read by itself, every change to signatureBytes or saving is followed
            // by ChangeCanExecute.
            SaveSignatureCommand = new Command(async () => await SaveSignature(), () => HasSignature && !saving);
            CloseCommand = new Command(() => CloseDirectly?.Invoke());
        }

        public ChargeAmountViewModel ChargeAmountModel { get; }

        public Command SaveSignatureCommand { get; }
        public Command CloseCommand { get; }

        private string _amountText;
        public string AmountText
        {
            get => _amountText;
            set => SetProperty(ref _amountText, value);
        }

        /// <summary>
        /// A zero-length array counts the same as null, so an empty signature never enables Save.
        /// </summary>
        public bool HasSignature => signatureBytes != null && signatureBytes.Length > 0;

        /// <summary>
        /// The page hands over its pad; the bytes the pad's renderer passes up are kept for Save.
        /// </summary>
        public void SetSignatureHost(ISignaturePadHost host)
        {
            // Detaching the previous host first means a replaced pad stops writing into
            // signatureBytes, and setting the same host twice does not call the handler twice.
            if (signatureHost != null) signatureHost.OnSignatureBytes -= SignatureHost_OnSignatureBytes;
            signatureHost = host;
            if (signatureHost != null) signatureHost.OnSignatureBytes += SignatureHost_OnSignatureBytes;
        }

        private void SignatureHost_OnSignatureBytes(object sender, byte[] bytes)
        {
            signatureBytes = bytes;
            RaisePropertyChanged(nameof(HasSignature));
            SaveSignatureCommand.ChangeCanExecute();
        }

        public async Task Present(double refNumber, double amount)
        {
            referenceNumber = refNumber;
            // Cleared on each Present so a signature from an earlier transaction is never sent
            // against the new reference number.
            signatureBytes = null;
            // Example: an amount of 12.5 gives "$12.50"; the invariant culture keeps the decimal
            // point a dot whatever the device's locale.
            AmountText = "$" + amount.ToString("0.00", CultureInfo.InvariantCulture);
            RaisePropertyChanged(nameof(HasSignature));
            SaveSignatureCommand.ChangeCanExecute();

            await NavPage.PushProviderModalAsync(PageResolver.Resolve(this), true);
        }

        public async Task Hide()
        {
            // Passing null only unsubscribes from the pad, so bytes arriving after the page closes
            // are ignored.
            SetSignatureHost(null);
            await NavPage.PopProviderModalAsync(true);
        }

        private async Task SaveSignature()
        {
            saving = true;
            SaveSignatureCommand.ChangeCanExecute();
            try
            {
                var result = await transactionService.CaptureSignature(signatureBytes, referenceNumber);
                if (result.IsSuccess)
                {
                    CloseAfterCapture?.Invoke();
                }
                else
                {
                    // Uses fixed text when the result has no error message.
                    await DisplayError(result.ErrorMessage?.Message ?? "Signature could not be saved", "Ok");
                }
            }
            finally
            {
                // Runs even if the capture throws, so Save is enabled again; on success this
                // happens after CloseAfterCapture handlers have run.
                saving = false;
                SaveSignatureCommand.ChangeCanExecute();
            }
        }
    }
}
