/*
 * Drives the capture of an earlier transaction for a total that can include a tip. The total in
 * ChargeAmountModel and the private base Amount are kept in step: editing Tip rewrites the total
 * as Amount plus tip, and editing the total recomputes Amount as total minus tip. CaptureCommand
 * sends the reference number, total, tip and invoice to the transaction service. Cancel pops the
 * page and flags any running capture so that its result is ignored.
 */
using System;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System.ComponentModel;
using System.Threading;
using Xamarin.Forms;
using System.Threading.Tasks;
using Autofac;
using BelviLix.Domain.Services;

namespace BelviLix
{
    public class CaptureViewModel : BaseViewModel
    {
        private ITransactionService transactionService;

        private double referenceNumber;

        private ActionAfterClosePopupDelegate actionAfterClosePopupDelegate;

        private double _amount;
        private string _tip;
        private string _invoice;
        private bool _capturing;

        public CaptureViewModel(
            ITransactionService transactionService,
            double referenceNumber,
            double originAmount,
            ActionAfterClosePopupDelegate actionAfterClosePopupDelegate)
        {
            this.transactionService = transactionService;
            this.referenceNumber = referenceNumber;
            // originAmount becomes the base amount without tip and also seeds the displayed total
            // before any tip is entered.
            this.Amount = originAmount;

            ChargeAmountModel = new ChargeAmountViewModel(Amount);

            this.actionAfterClosePopupDelegate = actionAfterClosePopupDelegate;

            CaptureCommand = new Command(() => HandleCapture(), () => CanExecuteCapture);

            // From here on, changes to the displayed total flow back into Amount through
            // ChargeAmountModel_PropertyChanged.
            ChargeAmountModel.PropertyChanged += ChargeAmountModel_PropertyChanged;
        }

        public override string LeftText => "Cancel";

        public override Color LeftTextColor => Colors.DefaultRed;

        public override EventHandler LeftTextClick => Handle_Cancel;

        private async void Handle_Cancel(object sender, EventArgs e)
        {
            if (Capturing)
            {
                // Cancelling only marks the token, which is not passed to the service call.
                // HandleCapture checks the token after the call returns and then skips its popups.
                TokenSource.Cancel();
            }

            await NavPage.PopProviderAsync();
        }


        #region Properties
        public ChargeAmountViewModel ChargeAmountModel { get; }

        private double Amount
        {
            get => _amount;
            set
            {
                SetProperty(ref _amount, value);
            }
        }
        public string Tip
        {
            get => _tip;
            set
            {
                SetProperty(ref _tip, value);
                RaisePropertyChanged(nameof(TipValue));
                RaisePropertyChanged(nameof(IncludingTipPlaceholder));
                // With Amount 50 and Tip "5" the total becomes 55; when the total's change is
                // reported back, Amount is recomputed as 55 - 5 = 50, so it stays the same.
                ChargeAmountModel.AmountNumeric = Amount + TipValue;
                CaptureCommand?.ChangeCanExecute();
            }
        }

        private double TipValue
        {
            get
            {
                // Text that does not parse, including empty or null, counts as a tip of 0. A
                // negative value such as "-2" does parse, and then fails CanExecuteCapture.
                if (double.TryParse(Tip, out double value))
                {
                    return value;
                }
                return 0;
            }
        }

        public string IncludingTipPlaceholder => TipValue > 0 ? "(including tip)" : "";

        public string Invoice
        {
            get => _invoice;
            set
            {
                SetProperty(ref _invoice, value);
            }
        }

        public bool Capturing { get => _capturing; set { SetProperty(ref _capturing, value); CaptureCommand?.ChangeCanExecute(); } }


        private CancellationTokenSource TokenSource { get; set; }
        #endregion

        #region Command
        private bool CanExecuteCapture
        {
            get
            {
                bool result = true;

                // Capture needs a positive total, a non-negative tip no larger than the total, and
                // no capture already running.
                result &= ChargeAmountModel.AmountNumeric > 0;
                result &= TipValue >= 0;
                result &= ChargeAmountModel.AmountNumeric >= TipValue;
                result &= !Capturing;

                return result;
            }
        }

        public Command CaptureCommand { get; }
        #endregion

        #region Lifecyle
        private void ChargeAmountModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ChargeAmountModel.AmountNumeric):
                    ChargeAmountModelAmountChanged();
                    break;
            }
        }

        private void ChargeAmountModelAmountChanged()
        {
            // A total below the tip is pushed back up to the tip, so a total of 3 with a tip of 5
            // becomes 5, and Amount becomes 0 when that change is reported back. Otherwise the
            // base Amount is total minus tip.
            if (ChargeAmountModel.AmountNumeric < TipValue)
            {
                ChargeAmountModel.AmountNumeric = TipValue;
            }
            else
            {
                Amount = ChargeAmountModel.AmountNumeric - TipValue;
            }

            CaptureCommand?.ChangeCanExecute();
        }

        private async void HandleCapture()
        {
            // Guards against repeated taps, alongside CanExecuteCapture disabling the command
            // while Capturing is true.
            if (Capturing) return;

            try
            {
                Capturing = true;

                // Each attempt gets a new token source, so Cancel marks only the attempt that is
                // currently running.
                TokenSource = new CancellationTokenSource();
                CancellationToken token = TokenSource.Token;

                var result = await Task.Run(async () =>
                {
                    return await transactionService.CaptureTransaction(
                        referenceNumber,
                        ChargeAmountModel.AmountNumeric,
                        TipValue,
                        this.Invoice);
                });

                if (token.IsCancellationRequested) return;

                if (result.IsSuccess)
                {
                    // On success the capture page is popped first; the success popup then shows
                    // the new reference number and receives the delegate passed in at
                    // construction.
                    await NavPage.PopProviderAsync();

                    await DisplaySuccessfullResultPopup("Transaction Captured", result.Data.ReferenceNumber, actionAfterClosePopupDelegate);

                    return;
                }
                else
                {

                    string msg = result.ErrorMessage.Message;
                    await DisplayErrorResultPopup(msg);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged and no popup is shown; finally still clears
                // Capturing.
                LogMessage($"Exception type {ex.GetType().FullName}, message {ex.Message}");
            }
            finally
            {
                Capturing = false;
            }
        }
        #endregion
    }
    public class DynamicItem
    {
        public string Label { get; set; }
        public string Value { get; set; }
    }
}
