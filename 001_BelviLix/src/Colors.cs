/*
 * Holds the app's palette as static Xamarin.Forms colors of two kinds: base colors parsed from hex
 * strings, and role names for buttons, entries, navigation and similar uses that point at a base
 * color. Color.FromHex reads an eight-digit string as alpha first, then red, green and blue.
 * Several entries are therefore built by putting a two-digit alpha prefix before a shared
 * six-digit base. Role fields copy their base once, when the static fields are initialized in
 * textual order. The few expression-bodied properties read their base again on each access.
 */
using Autofac;
using Xamarin.Forms;

namespace BelviLix
{
    public static class Colors
    {
        /// <summary>
        /// Two-digit hex alpha prefixes, named by rough opacity percent. For example, 0D is 13, and
        /// 13 / 255 is about 5%, while 80 is 128, about 50%. Put in front of a six-digit RGB
        /// string, they make an #AARRGGBB value for FromHex.
        /// </summary>
        public const string Alpha_05 = "0D";
        public const string Alpha_10 = "1A";
        public const string Alpha_15 = "26";
        public const string Alpha_20 = "33";
        public const string Alpha_25 = "40";
        public const string Alpha_30 = "4D";
        public const string Alpha_35 = "59";
        public const string Alpha_40 = "66";
        public const string Alpha_45 = "73";
        public const string Alpha_50 = "80";
        public const string Alpha_80 = "CC";

        private const string Gray5_base = "8E8E93";

        /// <summary>
        /// An expression-bodied property, so the platform check and the FromHex parsing run on
        /// every read instead of once at type initialization.
        /// </summary>
        public static Color FrameShadowColorPlatformDefault => Device.RuntimePlatform == Device.iOS ? Color.FromHex("#1B5883") : Color.FromHex("#1B5883");

        public static Color BackgroundBlueish = Color.FromHex("#FAFDFF");
        /// <summary>
        /// Alpha-first hex over white: 99 is 153 of 255, about 60%, and 66 is 102, about 40%,
        /// matching the names.
        /// </summary>
        public static Color WhiteAlpha60 = Color.FromHex("#99FFFFFF");
        public static Color WhiteAlpha40 = Color.FromHex("#66FFFFFF");
        public static Color DefaultBlue = Color.FromHex("#1976D2");

        /// <summary>
        /// Hex value #E51646
        /// </summary>
        public static Color DefaultRed = Color.FromHex("#E51646");
        public static Color DefaultRedClicked = Color.FromHex("#a00f31");
        /// <summary>
        /// Same RGB digits as DefaultRed with an alpha pair in front, so it draws as a translucent
        /// version of that red.
        /// </summary>
        public static Color DefaultRedDisabled = Color.FromHex("#64E51646");
        /// <summary>
        /// Reads Gray2 each time it is accessed, so it follows any later assignment to Gray2. A
        /// field alias such as SeparatorGray instead keeps the value Gray2 held at type
        /// initialization, because Color is a struct and is copied.
        /// </summary>
        public static Color ButtonWhiteBorderColor => Gray2;

        public static Color ContextPopupBorderColor => Gray1;

        /// <summary>
        /// base color D09954
        /// </summary>
        public static Color DefaultYellow = Color.FromHex("#D09954");
        public static Color DarkYellow = Color.FromHex("#ef971b");
        public static Color LightYellow = Color.FromHex("#33ef971b");

        public static Color LightDefaultRed = Color.FromHex("#fef3f6");
        public static Color DarkDefaultRed = Color.FromHex("#5C193E");
		public static Color DefaultPurple = Color.FromHex("#6A47A2");
		public static Color DarkDefaultPurple = Color.FromHex("#230E43");		
		public static Color GraphYellow = Color.FromHex("#F0BD2B");

		/// <summary>
		/// Copied from DefaultRed when the static fields initialize. This works only because
		/// DefaultRed is declared earlier: initializers run top to bottom, so a source declared
		/// below would still hold the struct's default value.
		/// </summary>
		public static Color ChargeAmountWithMinusSignTextColor = DefaultRed;

		public static Color SaleGraphColor = DefaultPurple;
		public static Color CreditGraphColor = DefaultRed;
		public static Color TotalGraphColor = GraphYellow;
		public static Color DefaultRedAlpha005 = Color.FromHex("#0CE51646");
        public static Color Gray = Color.Gray;

        /// <summary>
        /// A non-const field, so it must stay above the Gray1 entries that concatenate it. Moved
        /// below them, it would still be null when they run, and their hex strings would lose the
        /// RGB part.
        /// </summary>
        private static string base_Gray1 = "404A58";
		public static Color Gray1 = Color.FromHex("#" + base_Gray1);
		/// <summary>
		/// Alpha pair plus base: 33 + 404A58 gives #33404A58, which is Gray1 at about 20% opacity.
		/// </summary>
		public static Color Gray1Alpha20 = Color.FromHex("#33" + base_Gray1);
		public static Color Gray1Alpha11 = Color.FromHex("#1C" + base_Gray1);
		public static Color Gray1Alpha45 = Color.FromHex("#73" + base_Gray1);
		public static Color Gray1Alpha60 = Color.FromHex("#99" + base_Gray1);
		public static Color Gray1Alpha80 = Color.FromHex("#CC" + base_Gray1);

		public static Color Gray2 = Color.FromHex("#DFE3E8");
		public static Color Gray2Alpha20 = Color.FromHex("#33DFE3E8");
		public static Color Gray3 = Color.FromHex("#667182");

		public static Color Gray4 = Color.FromHex("#9AA2B0");
		public static Color Gray5 = Color.FromHex("#8E8E93");
        public static Color Gray5Alpha12 = Color.FromHex("#1F8E8E93");

		public static Color Gray6 = Color.FromHex("#DEE4E9");
		public static Color Gray7 = Color.FromHex("#EEEEEE");
		public static Color Gray8 = Color.FromHex("#5C6676");
		public static Color Gray9 = Color.FromHex("#D8D8D8");
		public static Color Gray10 = Color.FromHex("#c8cfd5");
        public static Color Gray11 = Color.FromHex("#F5F7FA");
        public static Color Gray12 = Color.FromHex("#707070");
        public static Color Gray13= Color.FromHex("#7F7F7F");
		/// <summary>
		/// Same eight digits as Gray5Alpha12, written in lower case.
		/// </summary>
		public static Color GrayInputBackground = Color.FromHex("#1F8e8e93");
        public static Color InvalidText = Gray6;
        private static string base_TextGray1 = "202E3C";

		public static Color TextGray1 = Color.FromHex("#" + base_TextGray1);
		public static Color TextGray1_60Alpha = Color.FromHex("#99" + base_TextGray1);
        public static Color TextGray1_40Alpha = Color.FromHex("#66" + base_TextGray1);

		public static Color TextGray2 = Gray1;
        public static Color TextGray3 = Gray3;

		/// <summary>
		/// Two-step alias: TextGray4 copies InvalidText, which copied Gray6, so all three hold
		/// #DEE4E9 unless one is reassigned later.
		/// </summary>
		public static Color TextGray4 = InvalidText;

        /// <summary>
        /// Black with an alpha prefix. PopupDimmedBackgroundColor below is the same black with a
        /// higher alpha pair (80 against 66).
        /// </summary>
        public static Color DefaultPopupSurroundingColor = Color.FromHex("#66000000");

        public static Color SeparatorGray = Gray2;
        public static Color EntryDefaultBackgroundColor = Color.Transparent;
        public static Color EntryFocusedUnderlineColor = DefaultRed;
        public static Color EntryDefaultCursorColor = DefaultRed;
        public static Color BlueEntryCursorColor = Color.FromHex("#007AFF");

        public static Color EntryDefaultPlaceholderColor = WhiteAlpha60;
        public static Color EntryUnfocusedUnderlineColor = Color.FromHex("#33FFFFFF");

        public static Color EntryDarkDefaultPlaceholderColor = Gray3;
        public static Color EntryDarkUnfocusedUnderlineColor = Gray2;
        public static Color EntryDarkDefaultTextColor = Gray1;

        public static Color PlaceboButtonWhite_BackgroundColorDisabled = Color.FromHex("#e0e0e0");
        public static Color ButtonWhiteTextColor = TextGray1;
        public static Color ButtonWhiteDisabledTextColor = Color.FromHex("#25252b");
        public static Color ButtonWhiteEnabledTextColor = ButtonWhiteDisabledTextColor;
        public static Color ButtonWhiteEnabledBorderColor = Color.FromHex("#d4d4d4");

        public static Color SearchBarTextColor = Gray5;
        public static Color SearchBarPlaceholderColor = Gray3;

        public static Color IconTintGray = Gray4;
        public static Color LoginFieldsFocusedColor = Color.FromHex("#1feeeeee");

        public static Color ShippingInputDisabledColor = Color.FromHex("#EBEBE5");
        public static Color InputDisabledColor = ShippingInputDisabledColor;

        public static Color LabelDarkUnderlineColor = Gray2;

        public static Color LabelTextAsPlaceholderDefaultColor = Gray1;

        public static Color NavigationBackButtonImageTint = Gray3;
        /// <summary>
        /// Chains through NavigationBackButtonImageTint to Gray3, so the back button's text and
        /// image start with one shared value.
        /// </summary>
        public static Color NavigationBackButtonTextColor = NavigationBackButtonImageTint;
        public static Color NavigationTextDisabled = Gray1Alpha45;
        public static Color NavigationBarTextEnabled = Gray1;

        public static Color ItemFrameBackgoundColor = Gray11;
		public static Color ResultPopupBackgroundColor = Color.White;
		public static Color ResultPopupMessageTextColor = Color.Black;
		public static Color ResultPopupReferenceNumberTextColor = Gray4;
		public static Color ResultPopupTopRightCancelIconColor = Gray13;

		public static Color ErrorStateTextColor = Gray4;

		public static Color NavigationRightImageTint = Gray8;

        public static Color PopupDimmedBackgroundColor = Color.FromHex("#80000000");
        public static Color DefaultGreen = Color.FromHex("#2DBA67");
        public static Color GreenLight = Color.FromHex("#E9F9E5");
        public static Color GreenDark = Color.FromHex("#1F8C4C");

        /// <summary>
        /// Red button palette as enabled and disabled pairs for background, text and border. Both
        /// border values are transparent.
        /// </summary>
        public static Color ButtonRedDisabled = DefaultRedDisabled;
        public static Color ButtonRedEnabled = DefaultRed;
        public static Color ButtonRedTextEnabled = Color.White;
        public static Color ButtonRedTextDisabled = WhiteAlpha60;
        public static Color ButtonRedBorderEnabled = Color.Transparent;
        public static Color ButtonRedBorderDisabled = Color.Transparent;

        public static Color ButtonWhiteDisabled = Color.White;
        public static Color ButtonWhiteEnabled = DefaultRed;
        public static Color ButtonWhiteTextEnabled = Color.White;
        public static Color ButtonWhiteTextDisabled = Gray6;
        public static Color ButtonWhiteBorderColorEnabled = Color.Transparent;
        public static Color ButtonWhiteBorderColorDisabled = Gray6;

        public static Color ButtonGrayDisabled = InvalidText;

        public static Color TabBarShadowColor = Color.FromHex("#f2f2f2");
        public static Color RedButtonPopupBackground= Color.FromHex("#CC36363f");

        /// <summary>
        /// Same six digits as DefaultGreen. The CardReaderGreen entries below are that green with
        /// alpha pairs equal to Alpha_05 through Alpha_20, written out as literals.
        /// </summary>
        private static string base_card_reader_green = "2DBA67";
        public static Color CardReaderGreen_Alpha05 = Color.FromHex("#0D" + base_card_reader_green);
        public static Color CardReaderGreen_Alpha10 = Color.FromHex("#1A" + base_card_reader_green);
        public static Color CardReaderGreen_Alpha15 = Color.FromHex("#26" + base_card_reader_green);
        public static Color CardReaderGreen_Alpha20 = Color.FromHex("#33" + base_card_reader_green);
        
        /// <summary>
        /// Reader state colors alias the default green and red, and like the other role fields they
        /// are copied at initialization.
        /// </summary>
        public static Color CardReaderConnected = DefaultGreen;
        public static Color CardReaderScanning = DefaultRed;

		public static Color DefaultScrollBarTrackColor = Gray10;
        public static Color DefaultScrollBarThumbColor = DefaultRed;
    }
}
