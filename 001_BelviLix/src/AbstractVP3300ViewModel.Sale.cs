using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// What the VP3300 screens' base calls and no file defines: the sale a read card runs
    /// (BelviLixService: the screen's argument hooks, then the app's transaction service), the
    /// command the screen shows, the amount sources, the signature switches and the screens it was
    /// reached through.
    /// </summary>
    public abstract partial class AbstractVP3300ViewModel
    {
        public delegate void TransactionArgumentsHandler(ref IBaseTransactionArgs bucket);

        /// <summary>The app's VP3300 reader as the swipe screens drive it, and its session.</summary>
        protected CardReader CardReader => DIContainer.Instance.Resolve<CardReader>();

        protected Session Session => CardReader.Session;

        /// <summary>Raised with a card sale's arguments before it runs.</summary>
        protected event TransactionArgumentsHandler OnSplashUIArguments;

        /// <summary>The amount of an authorization, the second source of the card sale's amount.</summary>
        protected IChargeAmountViewModel AuthorizationModel { get; } = new ChargeAmountViewModel();

        public bool SaveSignature { get; set; }

        public bool SaveSignatureSwitch { get; set; }

        /// <summary>How the reader read the last chip card: by chip, or by its stripe.</summary>
        protected EmvCardReadType InternalLastEmvCardReadType { get; set; } = EmvCardReadType.EMV;

        /// <summary>The view models of the pages this screen was reached through, the first one first.</summary>
        protected IReadOnlyList<object> NavigationStack
            => (Navigation?.NavigationStack ?? new List<Xamarin.Forms.Page>()).Select(page => page.BindingContext).ToList();

        private VP3300Sales BelviLixService => new VP3300Sales(this);

        /// <summary>The command the screen shows; the fallback while it shows none.</summary>
        protected CommandType CheckCommandFromIcon(CommandType fallback) => (Flow?.SelectedProcessType ?? CommandType.None) == CommandType.None ? fallback : Flow.SelectedProcessType;

        /// <summary>A read card's data is there to run a transaction with.</summary>
        protected Task<bool> TransactionIsExistsAsync(string cardData) => Task.FromResult(!string.IsNullOrEmpty(cardData));

        protected Task CloseThisAsync() => NavPage.PopProviderAsync();

        /// <summary>The screen shows busy while the work runs.</summary>
        protected async void NavBarIsBusy(Func<Task> work)
        {
            Busy = true;
            try
            {
                await work();
            }
            finally
            {
                Busy = false;
            }
        }

        protected void ConstructCardReaderMessage_(string text) => CardReaderMessage = text;

        /// <summary>
        /// A read card's transactions: the screen's hooks fill the arguments, then the app's
        /// transaction service runs them on the thread pool.
        /// </summary>
        private class VP3300Sales
        {
            private readonly AbstractVP3300ViewModel screen;

            public VP3300Sales(AbstractVP3300ViewModel screen) => this.screen = screen;

            private ITransactionService Service => screen.TransactionService;

            private void Provide(IBaseTransactionArgs args, bool msr)
            {
                var bucket = args;
                screen.OnSplashUIArguments?.Invoke(ref bucket);
                if (msr)
                {
                    screen.InternalOnMSRTransactionProvideDefaultArguments(ref bucket);
                    screen.OnMSRTransactionProvideDefaultArguments(ref bucket);
                }
                else
                {
                    screen.InternalOnEMVTransactionProvideDefaultArguments(ref bucket);
                    screen.OnEMVTransactionProvideDefaultArguments(ref bucket);
                }
            }

            private Task<ServiceResult<Transaction>> Run(IBaseTransactionArgs args, IMsrTransactionArgs card, Func<IBaseTransactionArgs, IMsrTransactionArgs, ServiceResult<Transaction>> call)
            {
                Provide(args, true);
                return Task.Run(() => call(args, card));
            }

            private Task<ServiceResult<Transaction>> Run(IBaseTransactionArgs args, IEmvTransactionArgs card, Func<IBaseTransactionArgs, IEmvTransactionArgs, ServiceResult<Transaction>> call)
            {
                Provide(args, false);
                return Task.Run(() => call(args, card));
            }

            public Task<ServiceResult<Transaction>> CreateSaleAsync(SaleFormArgs args, IMsrTransactionArgs card) => Run(args, card, Service.CreateSaleTransaction);
            public Task<ServiceResult<Transaction>> CreateSaleAsync(SaleFormArgs args, IEmvTransactionArgs card) => Run(args, card, Service.CreateSaleTransaction);
            public Task<ServiceResult<Transaction>> CreateAuthorizeAsync(AuthorizeFormArgs args, IMsrTransactionArgs card) => Run(args, card, Service.AuthOnlyTransaction);
            public Task<ServiceResult<Transaction>> CreateAuthorizeAsync(AuthorizeFormArgs args, IEmvTransactionArgs card) => Run(args, card, Service.AuthOnlyTransaction);
            public Task<ServiceResult<Transaction>> CreateRefundAsync(RefundFormArgs args, IMsrTransactionArgs card) => Run(args, card, Service.CreateCreditTransaction);
            public Task<ServiceResult<Transaction>> CreateRefundAsync(RefundFormArgs args, IEmvTransactionArgs card) => Run(args, card, Service.CreateCreditTransaction);

            // A void names the transaction by its reference number; the card read is not sent.
            public Task<ServiceResult<Transaction>> VoidSaleAsync(SaleFormArgs args, IMsrTransactionArgs card) => Void(args);
            public Task<ServiceResult<Transaction>> VoidSaleAsync(SaleFormArgs args, IEmvTransactionArgs card) => Void(args);
            public Task<ServiceResult<Transaction>> VoidAuthorizeAsync(AuthorizeFormArgs args, IMsrTransactionArgs card) => Void(args);
            public Task<ServiceResult<Transaction>> VoidAuthorizeAsync(AuthorizeFormArgs args, IEmvTransactionArgs card) => Void(args);

            private Task<ServiceResult<Transaction>> Void(FormArgs args)
            {
                var reference = new ReferenceNumberTransactionArgs { ReferenceNumber = args.ReferenceNumber };
                return Task.Run(() => Service.CreateVoidTransactionWithReferenceNumber(reference));
            }
        }
    }

    /// <summary>
    /// A VP3300 screen that voids a sale, an authorization, or refunds a card (the base's screens
    /// that run no new transaction).
    /// </summary>
    public abstract class SaleVoidView : AbstractVP3300ViewModel
    {
        public string ReferenceNumber { get; set; }
    }

    public abstract class AuthorizationVoidView : AbstractVP3300ViewModel
    {
        public string ReferenceNumber { get; set; }
    }

    public abstract class CreditView : AbstractVP3300ViewModel
    {
    }

    /// <summary>
    /// The card-reading popup with its scanning animation.
    /// </summary>
    public abstract class CardReadingViewModel4 : AbstractCardReadingViewModel4
    {
        protected CardReadingViewModel4(AbstractPairingViewModel4 pairingViewModel, IVP3300Manager cardReaderManager, IVP3300BluetoothScanner bluetoothScanner, IBluetoothServices bluetoothServices)
            : base(pairingViewModel, cardReaderManager, bluetoothScanner, bluetoothServices)
        {
        }

        public ScanningControl ScanningControl { get; } = new ScanningControl();
    }

    /// <summary>
    /// The scanning animation: done when its scan is.
    /// </summary>
    public class ScanningControl
    {
        // No scan animation runs on this platform: there is never one to wait for.
        public Task WaitForScanningFinishedAsync() => Task.CompletedTask;
    }
}
