using BelviLix.Common;

namespace BelviLix
{
    /// <summary>
    /// What the swipe screens (the fast link's DeepLinkFastSwipeViewModel) read of their base and
    /// no file defines: the log, the dialogs, the texts and settings, the reader's state as the
    /// screen shows it (its inner message, error, bonding, connecting, swiping, next method), the
    /// loading view, the position and time zone.
    /// </summary>
    public abstract partial class AbstractVP3300ViewModel
    {
        private CakeLog cakeLog;
        private string innerMessage;
        private string errorText;
        private bool isBonding;
        private bool isConnecting3300;
        private bool isSwiping;

        protected CakeLog Logger => cakeLog ?? (cakeLog = new CakeLog(DIContainer.Instance.Resolve<ILogger>()));

        protected ScreenDialogService DialogService { get; } = new ScreenDialogService();

        protected ScreenPermissionService PermissionService { get; } = new ScreenPermissionService();

        protected VP3300ScreenTexts AppResources { get; } = new VP3300ScreenTexts();

        protected AppSettings AppSettings => App.Settings;

        /// <summary>The reader model the screen connects (CardReaderModel.VP3300).</summary>
        protected CardReaderModel CardReaderModel { get; } = new CardReaderModel();

        protected ScreenLocation Location { get; } = new ScreenLocation();

        protected ScreenDateTimeProvider DateTimeProvider { get; } = new ScreenDateTimeProvider();

        public LoadingViewDeepLinkFastModel Loading { get; } = new LoadingViewDeepLinkFastModel();

        /// <summary>The reader's own text, under the screen's message.</summary>
        public string InnerMessage
        {
            get => innerMessage;
            set => SetProperty(ref innerMessage, value);
        }

        public string ErrorText
        {
            get => errorText;
            set => SetProperty(ref errorText, value);
        }

        public bool IsBonding
        {
            get => isBonding;
            set => SetProperty(ref isBonding, value);
        }

        public bool IsConnecting3300
        {
            get => isConnecting3300;
            set => SetProperty(ref isConnecting3300, value);
        }

        public bool IsSwiping
        {
            get => isSwiping;
            set => SetProperty(ref isSwiping, value);
        }

        /// <summary>How the next transaction reads the card.</summary>
        public TransactionMethodType NextMethod { get; set; }

        /// <summary>The reader's message as the base shows it.</summary>
        protected void OnCardReaderManagerMessage(VP3300ManagerMessage message) => ConstructCardReaderMessage(message.message.VP3300ManagerMessage_To_String());

        /// <summary>The manual form takes over from the card: the reader stops listening.</summary>
        protected void CompleteOpenManualForm() => FireAndForget_StopTransaction();

        /// <summary>A text as the log shows it: quoted, with its length.</summary>
        protected string RawExplain(string text) => text == null ? "<null>" : "\"" + text + "\" (" + text.Length + ")";
    }
}
