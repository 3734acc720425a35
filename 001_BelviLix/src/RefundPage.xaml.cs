/*
 * Lets a user refund a past transaction in full or in part, optionally emailing a receipt.
 * HistoryRefundPage only moves its button clear of the on-screen keyboard, while
 * HistoryRefundViewModel holds the state. The refund command is enabled only when the amount from
 * ChargeAmountViewModel is above zero and within the limit and, if a receipt is wanted, the typed
 * email passes a regex. Each of these inputs re-evaluates the command. Running it calls
 * ITransactionService off the UI thread, then pops back with a success popup or shows the error,
 * and Cancel can abandon a running refund's result.
 */
using System;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class HistoryRefundPage : BindableNavigablePage<HistoryRefundViewModel>, IKeyboardHandler
    {
        public HistoryRefundPage(HistoryRefundViewModel vm) : base(vm)
        {
            InitializeComponent();
            btn.Margin = Button_DefaultMargin;
        }

        /// <summary>
        /// On iOS the bottom margin adds the safe-area inset, so an inset of 34 gives 24 + 34 = 58;
        /// elsewhere it is a fixed 24.
        /// </summary>
        Thickness Button_DefaultMargin => Device.RuntimePlatform == "iOS" ? new Thickness(25, 0, 25, 24 + Dimens.SafeAreaInsetsBottom) : new Thickness(25, 0, 25, 24);

        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            Android_InvokeOnMainThread(() =>
            {
                // If the platform already resized the content for the keyboard, the default margin
                // is kept; otherwise only the bottom margin shrinks to 12.
                if (keyboardOpen && !PlatformKeyboardConfiguration.IsContentResizedAfterKeyboardOpen)
                {
                    btn.Margin = new Thickness(btn.Margin.Left, btn.Margin.Top, btn.Margin.Right, 12);
                }
                else
                {
                    btn.Margin = Button_DefaultMargin;
                }
            });
            iOS_InvokeOnMainThread(() =>
            {
                if (keyboardOpen)
                {
                    // Here the margin itself carries the keyboard height, so a 300-unit keyboard
                    // gives a bottom margin of 312.
                    btn.Margin = new Thickness(btn.Margin.Left, btn.Margin.Top, btn.Margin.Right, 12 + keyboardHeight);
                }
                else
                {
                    btn.Margin = Button_DefaultMargin;
                }
            });
        }
    }
    public class HistoryRefundViewModel : BaseViewModel
    {
        RefundType _refundType;

        ITransactionService service { get; }
        double referenceNumber { get; }
        public double AmountLimit { get; }

        public ChargeAmountViewModel ChargeAmountModel { get; }

        /// <summary>
        /// The commands are created before RefundType is assigned because its setter calls
        /// RefundCommand.ChangeCanExecute. The PropertyChanged subscription keeps the command's
        /// enabled state in step with amount edits.
        /// </summary>
        public HistoryRefundViewModel(ITransactionService service, double referenceNumber, double amountLimit)
        {
            this.service = service;
            this.referenceNumber = referenceNumber;
            AmountLimit = amountLimit;
            ChargeAmountModel = new ChargeAmountViewModel(amountLimit);
            RefundCommand = new Command(() => HandleRefund(), () => CanExecuteRefund);
            SelectPartialRefundCommand = new Command(() => HandleSelectRefund(RefundType.Partial));
            SelectFullRefundCommand = new Command(() => HandleSelectRefund(RefundType.Full));

            ChargeAmountModel.PropertyChanged += ChargeAmountViewModel_PropertyChanged;

            RefundType = RefundType.Full;
            // Starting at 0 means choosing Partial before ever choosing Full sets the amount to 0,
            // which disables the refund.
            tempPartialAmount = 0;
        }
        double tempPartialAmount { get; set; }

        RefundType RefundType
        {
            get => _refundType;
            set
            {
                // The command and both flag properties are refreshed only when SetProperty reports
                // a change, so re-selecting the current type raises nothing.
                if (SetProperty(ref _refundType, value))
                {
                    RefundCommand.ChangeCanExecute();
                    RaisePropertyChanged(nameof(IsFullRefund));
                    RaisePropertyChanged(nameof(IsPartialRefund));
                }
            }
        }

        /// <summary>
        /// The remainder keeps the last four integer digits of the double, so 123456789 gives
        /// "Refund #6789".
        /// </summary>
        public string RefundTitle => $"Refund #{referenceNumber % 10000}";
        public bool IsFullRefund => RefundType == RefundType.Full;
        public bool IsPartialRefund => RefundType == RefundType.Partial;
        bool _sendReceipt;
        public bool SendReceipt
        {
            get => _sendReceipt;
            set
            {
                if (SetProperty(ref _sendReceipt, value))
                {
                    RefundCommand.ChangeCanExecute();
                }
            }
        }

        bool _receiptEmailValid;
        bool ReceiptEmailValid
        {
            get => _receiptEmailValid;
            set
            {
                if (SetProperty(ref _receiptEmailValid, value))
                {
                    RefundCommand.ChangeCanExecute();
                }
            }
        }

        Command<TextChangedEventArgs> _emailChangedCommand;
        /// <summary>
        /// Built lazily on first access. Each text change re-runs the pattern on the new text, not
        /// on ReceiptEmail. The pattern accepts one or more addresses joined by commas with no
        /// spaces, plus an optional trailing comma.
        /// </summary>
        public Command<TextChangedEventArgs> EmailChangedCommand => _emailChangedCommand ??
            (_emailChangedCommand = new Command<TextChangedEventArgs>((args) => ReceiptEmailValid =
                                            Regex.IsMatch(args.NewTextValue, @"^([a-zA-Z0-9!#$%&'*+\/=?^_{|}~-]+(\.[a-zA-Z0-9!#$%&'*+\/=?^_{|}~-]+)*@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*(\.[a-zA-Z]{2,63})[,]?)+$",
                                            RegexOptions.CultureInvariant)));
        string _receiptEmail;
        public string ReceiptEmail
        {
            get => _receiptEmail;
            set => SetProperty(ref _receiptEmail, value);
        }
        Command _toggleSendReceipt;
        public Command ToggleSendReceiptCommand => _toggleSendReceipt ??
            (_toggleSendReceipt = new Command(() =>
            {
                SendReceipt = !SendReceipt;
            }));

        string _description;
        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        /// <summary>
        /// With AmountLimit 50, amounts of 0 or 50.01 disable the refund and 50 enables it. Even a
        /// valid amount is refused while SendReceipt is on and the last typed email failed the
        /// pattern.
        /// </summary>
        bool CanExecuteRefund
        {
            get
            {
                var result = ChargeAmountModel.AmountNumeric > 0 && ChargeAmountModel.AmountNumeric <= AmountLimit;
                if (SendReceipt)
                {
                    result &= ReceiptEmailValid;
                }
                return result;
            }
        }
        CancellationTokenSource TokenSource { get; set; }
        /// <summary>
        /// Because this is async void, errors surface only in this catch, where they are logged and
        /// not shown. The finally block clears Refunding on every path.
        /// </summary>
        async void HandleRefund()
        {
            try
            {
                Refunding = true;
                TokenSource = new CancellationTokenSource();
                var token = TokenSource.Token;
                // Task.Run moves the service call off the UI thread. The token is not passed in,
                // so cancelling does not stop the call; it only makes the check below discard the
                // result. The email goes out only when SendReceipt is on.
                var result = await Task.Run(async () =>
                   {
                       return await service.RefundTransaction(referenceNumber,
                                                              ChargeAmountModel.AmountNumeric,
                                                              Description,
                                                              SendReceipt ? ReceiptEmail : null);
                   });
                // After a cancel, Handle_Cancel has already popped the page, so the result is
                // dropped instead of navigating or alerting a second time.
                if (token.IsCancellationRequested)
                {
                    return;
                }
                if (result.IsSuccess)
                {
                    var payload = new HistoryDetailsViewModel.WillBecomeVisiblePayload { ShowRefundSuccessPopup = true };
                    // The payload sets ShowRefundSuccessPopup for HistoryDetailsViewModel. The
                    // callback pushes a modal success popup whose close command pops that modal
                    // again.
                    await NavPage.PopProviderAsync(payload, async () =>
                    {
                        var p = new BindablePopupPage();
                        var success = new PopupSuccessView { Message = "Transaction refunded" };
                        success.CloseCommand = new Command(async () => await NavPage.PopProviderModalAsync(true));
                        p.Content = success;
                        await NavPage.PushProviderModalAsync(p, true);
                    });
                }
                else
                {
                    var msg = result.ErrorMessage.Message;
                    await DisplayAlert(@"Transation refund", msg, "Ok");
                }
            }
            catch (Exception ex)
            {
                LogMessage($"Exception type {ex.GetType().FullName}, message {ex.Message}");
            }
            finally
            {
                Refunding = false;
            }
        }

        bool _refunding;
        public bool Refunding
        {
            get => _refunding;
            set => SetProperty(ref _refunding, value);
        }
        public override string LeftText => "Cancel";


        public override Color LeftTextColor => Colors.DefaultRed;

        public override EventHandler LeftTextClick => Handle_Cancel;

        /// <summary>
        /// TokenSource exists only once a refund has started, which the Refunding check ensures
        /// before cancelling. The page is popped with no payload either way.
        /// </summary>
        async void Handle_Cancel(object sender, EventArgs e)
        {
            if (Refunding)
            {
                TokenSource.Cancel();
            }
            await NavPage.PopProviderAsync(null, null);
        }

        public Command RefundCommand { get; }
        public Command SelectPartialRefundCommand { get; }
        public Command SelectFullRefundCommand { get; }

        /// <summary>
        /// Only AmountNumeric changes matter, since they can move the amount in or out of the range
        /// (0, AmountLimit].
        /// </summary>
        void ChargeAmountViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ChargeAmountViewModel.AmountNumeric):
                    RefundCommand.ChangeCanExecute();
                    break;
            }
        }

        /// <summary>
        /// Full saves the typed amount and fills in the limit, and Partial restores the saved
        /// amount. With limit 50 and 20 typed, Full stores 20 and sets the amount to 50; Partial
        /// then sets it back to 20.
        /// </summary>
        void HandleSelectRefund(RefundType type)
        {
            RefundType = type;
            if (type == RefundType.Full)
            {
                tempPartialAmount = ChargeAmountModel.AmountNumeric;
                ChargeAmountModel.AmountNumeric = AmountLimit;
            }
            else
            {
                ChargeAmountModel.AmountNumeric = tempPartialAmount;
            }
        }
    }
}
