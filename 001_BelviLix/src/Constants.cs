namespace BelviLix
{
    public static partial class Constants
    {
        // How long a filter page waits before it goes back (BaseFilterViewModel).
        public const int FILTER_VM_DELAY = 300;

        // The colors of the custom date filter's frames, as hex text (CustomDateTimeFilter).
        public static readonly string DarkGrayColor = Colors.TextGray1.ToHex();
        public static readonly string LightGrayColor = Colors.Gray11.ToHex();
        public static readonly string BlueColor = Colors.DefaultBlue.ToHex();

        /// <summary>
        /// The token the payment engine's searches go with: the signed-in merchant's key.
        /// </summary>
        public static string WSDevelopToken => Config.Current.MerchantToken;

        /// <summary>
        /// Matches one address or a list of addresses, each one optionally followed by a comma.
        /// </summary>
        public const string EmailRegex = @"^([a-zA-Z0-9!#$%&'*+\/=?^_{|}~-]+(\.[a-zA-Z0-9!#$%&'*+\/=?^_{|}~-]+)*@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*(\.[a-zA-Z]{2,63})[,]?)+$";
        
        /// <summary>
        /// Captures the text between underscores that contains an @ sign.
        /// </summary>
        public const string RegexForGetEmailFromKeyId = @"_(.*[@].*?)_";

        /// <summary>
        /// The country a card-not-present transaction is billed in when the form asks for none.
        /// </summary>
        public const string USA_COUNTRY_CODE = "US";

        /// <summary>
        /// The key of the app's string resources among the application resources.
        /// </summary>
        public const string DICTIONARY_STRING_RESOURCES = "Strings";

        // The swipe screen's nav-bar reader icon (AbstractVP3300ViewModel): a connected reader, none.
        public const string ICON_CC_BLUE = "card_reader_connected.png";
        public const string ICON_TIMES_GRAY = "clear_24.png";

        /// <summary>
        /// Check mode (the keyed view taking checks only) is not on in this app.
        /// </summary>
        public const bool IsCheckModeEnabled = false;

        /// <summary>
        /// The account and key the SDK's swipe and manual forms are kept for; none is named here, so they stay closed.
        /// </summary>
        public static class Teldelix
        {
            public const string Email = "";
            public const string PostingVirtualKey = "";
        }

        /// <summary>
        /// Where a tooltip's message is placed: under the middle of its icon, its left edge this far left of it.
        /// </summary>
        public static class Ui
        {
            public const double LeftFrameXPosition = 2;
            public const double LeftFrameYPosition = 1;
            public const double DefaultTooltipLeft = 40;
        }
    }
}
