/*
 * Gives image file names one place in code, so views refer to a named member instead of repeating
 * the literal file name. Members are grouped loosely by feature: navigation and action icons,
 * card-brand images, card-reader images, arrows, camera capture images, eye images and logo and
 * background images. Values are bare file names without a path. Turning them into an image is up
 * to whatever receives them. Some members are const and some are mutable static fields, and the
 * two behave differently for callers.
 */
namespace BelviLix
{
    public static class Images
    {
        /// <summary>
        /// A mutable static field: any code can assign a different file name, and every later
        /// reader sees the new value.
        /// </summary>
        public static string Envelope20 = "envelope_20.png";
        

        /// <summary>
        /// Const values are compiled into calling code, so they can also serve in switch cases and
        /// attribute arguments. Changing one means callers must be rebuilt to pick it up.
        /// </summary>
        public const string ArrowUpHollow24 = "arrow_up_hollow.png";
        public const string Transactions24 = "transactions_24.png";
        public const string CheckmarkBold21 = "checkmark_bold_21.png";
        public const string Customers20 = "customers_20.png";
        public const string RecurringSchedules20 = "recurring_schedules_20.png";
        public const string More20 = "more_20.png";

        public const string AddCustomer20 = "add_customer_20.png";
        public const string Trash20 = "trash_20.png";
        public const string Add20 = "add_20.png";
        public const string ArrowBack20 = "arrow_back.png";
        public const string Phone20 = "phone_20.png";

        public const string Selector = "selector.png";
        public const string Batch20 = "batch_20.png";

        public const string CheckNotApplied = "check_not_applied.png";

        public const string ArrowUpLeft20 = "arrow_up_left_20.png";
        public const string Dashboard = "dashboard_20.png";
        public const string Pie20 = "pie_20.png";
        public const string Grid20 = "grid_20.png";
        public const string Hamburger20 = "hamburger_20.png";
        public const string Company20 = "company_20.png";
        public const string ToolTip16 = "tooltip_16.png";

        public const string PaymentRequest = "payment_request_20.png";
        public const string Settings20 = "settings_20.png";
        public const string PaymentSiteForm = "payment_site_form.png";

        public const string User20 = "user_20.png";
        public const string Notification20 = "notification_20.png";
        public const string Questionmark20 = "questionmark_20.png";

        public const string Pencil20 = "pencil_20.png";

        public const string NoInternetConnection30 = "no_internet_connection_30.png";
        public const string ClearBold20 = "clear_bold_20.png";

        public const string DeleteKey30 = "delete_key_30.png";
        public const string Fingerprint30 = "fingerprint_30.png";
        public const string FaceId30 = "faceid_30.png";

        /// <summary>
        /// Each card-brand member maps to a file with the cc_ prefix and the brand in lower case,
        /// e.g. CCMastercard to cc_mastercard.png. A new brand can follow the same pattern.
        /// </summary>
        public const string CCVisa = "cc_visa.png";
        public const string CCDiscover = "cc_discover.png";
        public const string CCAmex = "cc_amex.png";
        public const string CCUnknown = "cc_unknown.png";
        public const string CCJCB = "cc_jcb.png";
        public const string CCEbt = "cc_ebt.png";
        public const string CCDiners = "cc_diners.png";
        public const string CCMastercard = "cc_mastercard.png";

        /// <summary>
        /// The card-reader images keep the card_reader_ prefix in their file names. Connecting,
        /// error and connected sit together beside the hand and tap-background images.
        /// </summary>
        public const string CardReader20 = "card_reader_20.png";
        public const string CardReaderConnecting = "card_reader_connecting.png";
        public const string CardReaderError = "card_reader_error.png";
        public const string CardReaderConnected = "card_reader_connected.png";
        public const string CardReaderHand80 = "card_reader_hand_80.png";
        public const string CardReaderTapBackground = "card_reader_tap_background.png";
        public const string CardReaderHand24 = "card_reader_hand_24.png";

        public const string VolumeUp48 = "volume_up_48.png";
        public const string ArrowsUpDown48 = "arrows_up_down_48";
        public const string Bluetooth48 = "bluetooth_48.png";


        /// <summary>
        /// These arrows are static fields, unlike the const ArrowUpHollow24 and ArrowBack20 above.
        /// They cannot be used where a compile-time constant is required, and they can be
        /// reassigned at run time.
        /// </summary>
        public static string ArrowUp = "arrow_up.png";
        public static string ArrowLeft = "arrow_left.png";
        public static string ArrowDown = "arrow_down.png";

        public const string CalendarFilter = "calendar_filter.png";
        public const string OpenFilter = "open_filter.png";

        public static string ArrowRight24 = "arrow_right_24.png";


        public static string Clear24 = "clear_24.png";
        public static string CogWheel = "cogwheel.png";

        public static string Camera24 = "camera_24.png";
        public static string Checkmark24 = "checkmark_24.png";
        /// <summary>
        /// The capture-card files share the capture_card_ prefix, while their member names begin
        /// with CameraCardCapture. Searches for uses may need to match either form.
        /// </summary>
        public static string CameraCardCapturePlus = "capture_card_plus.png";
        public static string CameraCardCaptureCircle = "capture_card_circle.png";
        public static string CameraCardCaptureCamera = "capture_card_camera.png";

        public static string Eye24 = "eye_24.png";
        public static string EyeCrossed24 = "eye_crossed_24.png";

        public static string LogoBrand = "belvilix_logo_brand.png";
        public static string Search24 = "search_24.png";

        /// <summary>
        /// The two logo names differ only by black_ in the file name. Both are reassignable static
        /// fields, like the brand logo above them.
        /// </summary>
        public static string SmallLogo = "belvilix_logo.png";
        public static string SmallBlackLogo = "belvilix_black_logo.png";

        public static string SignatureFailed = "signature_failed.png";

        public static string BackgroundSplash = "background_splash.png";
    }
}
