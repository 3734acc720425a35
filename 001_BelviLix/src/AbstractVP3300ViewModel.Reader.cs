using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// What the swipe screens (AbstractVP3300ViewModel and the screens built on it) read of their
    /// base: the reader and its session, the amount sources, the screens under them, the card's
    /// transaction (its arguments, the service, the popup it runs from) and the nav bar's busy state.
    /// </summary>
    public abstract partial class AbstractVP3300ViewModel
    {
        public delegate void SplashUIArgumentsDelegate(ref IBaseTransactionArgs bucket);

        private CardReader _cardReader;

        /// <summary>The reader (one for the app) and its session.</summary>
        protected CardReader CardReader => _cardReader ?? (_cardReader = DIContainer.Instance.Resolve<CardReader>());

        protected Session Session => CardReader.Session;

        /// <summary>The authorization's and the commands' amounts, beside the charge amount.</summary>
        protected IChargeAmountViewModel AuthorizationModel { get; } = new ChargeAmountViewModel();

        protected IChargeAmountViewModel Commands { get; } = new ChargeAmountViewModel();

        /// <summary>Raised with a card's transaction arguments before the transaction runs.</summary>
        protected event SplashUIArgumentsDelegate OnSplashUIArguments;

        /// <summary>Whether the signature is kept: the screen's switch, or its setting.</summary>
        protected bool SaveSignatureSwitch { get; set; }

        protected bool SaveSignature { get; set; }

        /// <summary>How the last chip read went: a chip, or the card swiped after it (MSR).</summary>
        protected EmvCardReadType InternalLastEmvCardReadType { get; set; } = EmvCardReadType.EMV;

        /// <summary>The view models of the screens in the navigation stack, the bottom one first.</summary>
        protected IReadOnlyList<object> NavigationStack => (NavPage as Page)?.Navigation.NavigationStack.Select(page => page.BindingContext).ToList() ?? new List<object>();

        /// <summary>The transactions a card's data runs as (sale, authorization, refund and their voids).</summary>
        protected BelviLixService BelviLixService => new BelviLixService(TransactionService);

        protected Task CloseThisAsync() => NavPage.PopProviderAsync();

        /// <summary>How long the reader waits for a card, in seconds, when the screen says nothing else.</summary>
        protected const int Default_TransactionTimeoutSeconds = 60;

        /// <summary>The reader starts the screen's transaction (its command and amount) and waits for a card.</summary>
        protected Task Default_StartTransactionFlowAsync()
        {
            CardReaderManager.StartTransaction(CheckCommandFromIcon(CommandType.Sale), BelviLixApp.Amount, ComputeTransactionTimeout());
            return Task.CompletedTask;
        }

        private void ConstructCardReaderMessage_(string text) => CardReaderMessage = text;

        /// <summary>The command of the screen's payment icon; the fallback when the screen has no flow.</summary>
        protected CommandType CheckCommandFromIcon(CommandType fallback) => Flow?.SelectedProcessType ?? fallback;

        /// <summary>Whether the card's data holds a card (the transaction's data exists).</summary>
        protected Task<bool> TransactionIsExistsAsync(string cardData) => Task.FromResult(!string.IsNullOrEmpty(cardData));

        /// <summary>Runs the work with the nav bar busy.</summary>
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
                BelviLixApp.NavBarHideIcon = false;
            }
        }

        /// <summary>
        /// A card's transaction: its arguments get the screen's defaults (OnSplashUIArguments), then
        /// it runs as the base runs every transaction and its result shows.
        /// </summary>
        protected Task FireTransactionBase<T>(IBaseTransactionArgs args, Func<Task<ServiceResult<T>>> serviceMethodToExecute, Func<T, Amount> amountProducer, CommandType commandType) where T : Transaction
        {
            OnSplashUIArguments?.Invoke(ref args);
            return ProcessTransactionRequest(commandType, amountProducer, serviceMethodToExecute);
        }
    }

    public enum EmvCardReadType
    {
        EMV,
        MSR
    }

    /// <summary>
    /// The card-reader transactions of the swipe screens over the app's transaction service: a sale,
    /// an authorization or a refund with a card's swiped or chip data, a sale's or an authorization's
    /// void by its reference number.
    /// </summary>
    public class BelviLixService
    {
        private readonly ITransactionService transactionService;

        public BelviLixService(ITransactionService transactionService) => this.transactionService = transactionService;

        public Task<ServiceResult<Transaction>> CreateSaleAsync(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs) => Task.Run(() => transactionService.CreateSaleTransaction(args, msrArgs));

        public Task<ServiceResult<Transaction>> CreateSaleAsync(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs) => Task.Run(() => transactionService.CreateSaleTransaction(args, emvArgs));

        public Task<ServiceResult<Transaction>> CreateAuthorizeAsync(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs) => Task.Run(() => transactionService.AuthOnlyTransaction(args, msrArgs));

        public Task<ServiceResult<Transaction>> CreateAuthorizeAsync(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs) => Task.Run(() => transactionService.AuthOnlyTransaction(args, emvArgs));

        public Task<ServiceResult<Transaction>> CreateRefundAsync(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs) => Task.Run(() => transactionService.CreateCreditTransaction(args, msrArgs));

        public Task<ServiceResult<Transaction>> CreateRefundAsync(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs) => Task.Run(() => transactionService.CreateCreditTransaction(args, emvArgs));

        public Task<ServiceResult<Transaction>> VoidSaleAsync(IReferenceNumberTransactionArgs args, IMsrTransactionArgs msrArgs) => Void(args);

        public Task<ServiceResult<Transaction>> VoidSaleAsync(IReferenceNumberTransactionArgs args, IEmvTransactionArgs emvArgs) => Void(args);

        public Task<ServiceResult<Transaction>> VoidAuthorizeAsync(IReferenceNumberTransactionArgs args, IMsrTransactionArgs msrArgs) => Void(args);

        public Task<ServiceResult<Transaction>> VoidAuthorizeAsync(IReferenceNumberTransactionArgs args, IEmvTransactionArgs emvArgs) => Void(args);

        private Task<ServiceResult<Transaction>> Void(IReferenceNumberTransactionArgs args) => Task.Run(() => transactionService.CreateVoidTransactionWithReferenceNumber(args));
    }

    /// <summary>A card reader's sale, authorization and refund: the transaction and, for a void, the reference number of the one voided.</summary>
    public class SaleFormArgs : ReferenceNumberTransactionArgs
    {
    }

    public class AuthorizeFormArgs : ReferenceNumberTransactionArgs
    {
    }

    public class RefundFormArgs : ReferenceNumberTransactionArgs
    {
    }

    /// <summary>A card's swiped data as the gateway takes it: the two tracks, and what the reader reports with them.</summary>
    public class MsrTransactionArgs : IMsrTransactionArgs
    {
        public EncryptionType EncryptionType { get; set; }
        public string Track1Data { get; set; }
        public string Track2Data { get; set; }
        public string MagnePrint { get; set; }
        public string MagnePrintStatus { get; set; }
        public string ExtendedCardMake { get; set; }
        public string Ktb { get; set; }

        /// <summary>The magstripe: the two tracks.</summary>
        public string xMagstripeArgument
        {
            get => (Track1Data ?? "") + (Track2Data ?? "");
            set
            {
                var tracks = MsrCard.Tracks(value);
                Track1Data = tracks.track1;
                Track2Data = tracks.track2;
            }
        }

        public bool ICCPresent { get; set; }
    }

    /// <summary>A chip card's data as the gateway takes it: the reader's data block and its secured tags.</summary>
    public class EmvTransactionArgs : IEmvTransactionArgs
    {
        public string EncryptedBlock { get; set; }
        public string SecuredData { get; set; }
        public string MagnePrint { get; set; }
        public string MagnePrintStatus { get; set; }
        public string ExtendedCardMake { get; set; }
        public string GroupId { get; set; }
        public string SessionId { get; set; }
        public string SequenceNumber { get; set; }
        public string Ktb { get; set; }
        public string Signature { get; set; }
        public string SoftwareConfigurationVersion { get; set; }

        public int ErrorCode { get; set; }
        public string CardType { get; set; }
        public int EncryptionMode { get; set; }
        public string Result { get; set; }
        public Dictionary<string, string> UnencryptedTags { get; set; }
        public Dictionary<string, string> EncryptedTags { get; set; }
        public Dictionary<string, string> MaskedTags { get; set; }
        public bool HasAdvise { get; set; }
        public bool HasReversal { get; set; }
        public bool IsICCPresent { get; set; }
        public CVMResult CVMResult { get; set; }
    }

    public enum EncryptionType
    {
        None
    }

    /// <summary>A screen that voids a sale, or an authorization, by its reference number; a refund screen (CreditView).</summary>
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
}
