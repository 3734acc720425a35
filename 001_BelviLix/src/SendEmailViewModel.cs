/*
 * Sends one transaction's receipt to an editable address, prefilled from the persisted user
 * e-mail. On success it closes the modal and shows a toast; otherwise it shows an alert with the
 * service's error. The Send command is enabled only while no send runs and the address is not
 * blank, and both setters refresh that state whenever their value changes.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// E-mails the receipt of one transaction; the address starts as the signed-in user's.
    /// </summary>
    public class SendEmailViewModel : BaseViewModel
    {
        readonly ITransactionService transactionService;
        readonly double refNum;
        string _email;
        bool _isSending;
        Thickness _gridMargin;

        public SendEmailViewModel(ITransactionService transactionService, IUserService userService, double refNum)
        {
            this.transactionService = transactionService;
            this.refNum = refNum;
            // A null user service leaves the address null, which keeps Send disabled until an
            // address is typed.
            _email = userService?.GetPersistedUserEmail();
            SendCommand = new Command(async () => await HandleSend(), () => !IsSending && !string.IsNullOrWhiteSpace(Email));
            CloseCommand = new Command(async () => await NavPage.PopProviderModalAsync(true));
        }

        public string Email
        {
            get => _email;
            set
            {
                if (SetProperty(ref _email, value))
                    SendCommand.ChangeCanExecute();
            }
        }

        public bool IsSending
        {
            get => _isSending;
            set
            {
                if (SetProperty(ref _isSending, value))
                    SendCommand.ChangeCanExecute();
            }
        }

        public Thickness GridMargin
        {
            get => _gridMargin;
            set => SetProperty(ref _gridMargin, value);
        }

        public Command SendCommand { get; }

        public Command CloseCommand { get; }

        async Task HandleSend()
        {
            try
            {
                IsSending = true;
                // Leading and trailing spaces are trimmed before sending, and the service call is
                // started on the thread pool with Task.Run.
                var result = await Task.Run(async () => await transactionService.SendReceipt(Email.Trim(), refNum));
                if (result.IsSuccess)
                {
                    await NavPage.PopProviderModalAsync(true);
                    ToastProvider.ShowSuccessToast("Receipt sent");
                }
                else
                {
                    await DisplayAlert("Send receipt", result.ErrorMessage.Message, "Ok");
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged, so the user sees no message for them. The finally
                // block still clears IsSending, which turns Send back on.
                LogError(e);
            }
            finally
            {
                IsSending = false;
            }
        }
    }
}
