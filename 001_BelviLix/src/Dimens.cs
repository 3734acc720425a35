/*
 * Holds the app's shared layout sizes, spacings, font sizes, line-height ratios and thicknesses in
 * one static class. Three device-dependent values are read lazily from an IDeviceInfoProvider
 * resolved through DIContainer.Instance, then cached: the safe-area insets, the navigation bar
 * height and the status bar height. The rest are fixed numbers, some summed or built from others.
 * Static field initializers run in textual order, and one of them reads SafeAreaInsetsBottom. The
 * container must therefore already resolve IDeviceInfoProvider before any static field of Dimens
 * is first read.
 */
using Autofac;
using Autofac.Core;
using BelviLix.Common;
using Xamarin.Forms;

namespace BelviLix
{
    public static class Dimens
    {
        /// <summary>
        /// Null until the first read. The getter then fills it once from the provider, and later
        /// reads return the stored value without resolving the provider again.
        /// </summary>
        private static Thickness? _safeAreaInsets;
        public static Thickness SafeAreaInsets
        {
            get
            {
                if (!_safeAreaInsets.HasValue)
                    _safeAreaInsets = DIContainer.Instance.Resolve<IDeviceInfoProvider>().SafeAreaInsets;

                return _safeAreaInsets.Value;
            }
        }

        /// <summary>
        /// Same lazy, cached lookup as SafeAreaInsets, taken from the provider's NavbarHeight.
        /// </summary>
        private static double? navigationBarHeight;
        public static double NavigationBarHeight
        {
            get
            {
                if (!navigationBarHeight.HasValue)
                    navigationBarHeight = DIContainer.Instance.Resolve<IDeviceInfoProvider>().NavbarHeight;

                return navigationBarHeight.Value;
            }
        }

        /// <summary>
        /// Same lazy, cached lookup as SafeAreaInsets, taken from the provider's StatusBarHeight.
        /// </summary>
        private static double? statusBarHeight;
        public static double StatusBarHeight
        {
            get
            {
                if (!statusBarHeight.HasValue)
                    statusBarHeight = DIContainer.Instance.Resolve<IDeviceInfoProvider>().StatusBarHeight;

                return statusBarHeight.Value;
            }
        }

        /// <summary>
        /// Both go through SafeAreaInsets, so the first use of either one triggers the provider
        /// lookup.
        /// </summary>
        public static double SafeAreaInsetsBottom => SafeAreaInsets.Bottom;
        public static double SafeAreaInsetsTop => SafeAreaInsets.Top;

        /// <summary>
        /// Members marked const are copied into calling code at compile time. The static fields
        /// further down are read at run time and are not readonly, so any code can reassign them
        /// and change the value for every later reader.
        /// </summary>
        public const double SpacingRootContainer = 25;

        public const double DefaultEdgeSpacing = 25;

        public const double DefaultCardRedingEdgeSpacing = 31;

        public const double GridRowHeight = 80;
        public const double GridRowSmallHeight = 52;

        public const double UnderlineSpacing = 11;

        public const double TextRightInset = 32;
        /// <summary>
        /// Thickness takes left, top, right, bottom, so this is a right-only margin of 32.
        /// </summary>
        public static Thickness TextRightInsetRequiredMargin = new Thickness(0, 0, TextRightInset, 0);

        /// <summary>
        /// Adds 12 above and 12 below, and nothing on the sides.
        /// </summary>
        public static Thickness HitPadding = new Thickness(0, 12, 0, 12);

        public static double RequiredMarkFontSize = 16;
        public static double RequiredWidthRequest = 8;
        public static double IsRequiredMarginLeft = 4;

        public static double TooltipMessageFrameWidthDefault = 180;
        public static double TooltipFrameSize = 20;
        public static double TooltipIconSize = 16;
        public static double TooltipFrameAndTooltipMessageFrameSpacing = 5;

        public static double OverlayIconContainerSize = 42;
        public static double OverlayIconSize = 20;

        public static double LoginContainerSpacing = 24;

        public static double LoginLogoTopMargin = 70;
        public static double LoginLogoBottomMargin = 56;
        public static double LoginContentBottomMargin = 40;

        public const double NavBarIconSize = 24;
        public const double SmallLogoWidth = 172;

        public const double Font12 = 12;
        public const double Font14 = 14;
        public const double Font15 = 15;
        public const double Font16 = 16;
        public const double Font18 = 18;
        public const double Font20 = 20;
        public const double Font48 = 48;

        public const double EntryDefaultUnderlineHeight = 1;
        public const double EntryDefaultFontSize = 10;

        public const double EntryContentHeight = 47;
        public const double EntryContentToUnderlineSpacing = 12;
        public const double EntryUnderlineHeight = 1;
        /// <summary>
        /// Expression-bodied properties return a fixed number on each read. Unlike const they
        /// cannot appear where a compile-time constant is required.
        /// </summary>
        public static double EntryFullHeight => 60;
        public const double EntryIconContainerSize = 42;
        public static double EntryIconSize => 30;

        /// <summary>
        /// Each ratio is the first number in its name divided by the second, e.g. 19 / 16 = 1.1875
        /// and 58 / 48 ≈ 1.2083. 16 / 14 is cut to 1.1428, and 21 / 18 and 14 / 12 share 1.1666.
        /// </summary>
        public const double LineHeight_19_16 = 1.1875;
        public const double LineHeight_21_18 = 1.1666;
        public const double LineHeight_14_12 = 1.1666;
        public const double LineHeight_16_14 = 1.1428;
        public const double LineHeight_58_48 = 1.2083;

        public const double BtnHeight = 45;
        public const double BtnAboveKeyboardHeight = 35;
        public const double BtnFontSize = 16;
        public const double ActivityIndicatorSize = 36;
        public const double CheckboxSize = 22;
        public const double CheckboxImageSize = 16;
        public const double PaymentMethodCheckboxSize = 18;
        public const double PaymentMethodCheckboxImageSize = 14;

        public const double BtnBorderWidth = 1;
        /// <summary>
        /// The same 4 is held here as a float and below as a double, so either type can be used
        /// without a cast.
        /// </summary>
        public const float BtnCornerRadius = 4;
        public const double BtnCornerRadiusDouble = 4;

        public static double SmallBtnHeight = 30;
        public static double SmallActivityIndicatorSize = 24;

        /// <summary>
        /// Evaluated once during type initialization. It reads SafeAreaInsetsBottom and so resolves
        /// IDeviceInfoProvider at that moment, giving a bottom-only margin.
        /// </summary>
        public static Thickness NoInternetConnectionFrameMargin = new Thickness(0, 0, 0, SafeAreaInsetsBottom);
        /// <summary>
        /// The single-argument Thickness puts 10 on all four sides.
        /// </summary>
        public static Thickness NoInternetConnectionFramePadding = new Thickness(10);

        public static double DefaultKeyboardTopMenuHeight = 60;

        public static double CKFloatingEntryDefaultTopPadding = 8;
        public static double CKFloatingEntryDefaultTitleHeight = 14;
        public static double CKFloatingEntryTitleInputSpacing = 6;
        public static double CKFloatingEntryTitleInputSpacingFix = 4;
        public static double CKFloatingEntryInputHeight = 29;
        public static double CKFloatingEntryInputUnderlineSpacing = 1;
        public static double CKFloatingEntryUnderlineHeight = 1;

        /// <summary>
        /// A field, not a property, so it is summed once at type initialization. This works only
        /// because every part is declared above it. With the values shown it is 8 + 14 + 6 + 29 + 1
        /// + 1 = 59, and reassigning a part later leaves it unchanged.
        /// </summary>
        public static double CKFloatingEntryFullHeight =
            CKFloatingEntryDefaultTopPadding +
            CKFloatingEntryDefaultTitleHeight +
            CKFloatingEntryTitleInputSpacing +
            CKFloatingEntryInputHeight +
            CKFloatingEntryInputUnderlineSpacing +
            CKFloatingEntryUnderlineHeight;

        /// <summary>
        /// Recomputed on every read, so it follows reassigned parts: 8 + 14 + 6 = 28 with the
        /// values shown.
        /// </summary>
        public static double CKFloatingEntryInputRowHeight =>
            CKFloatingEntryDefaultTopPadding +
            CKFloatingEntryDefaultTitleHeight +
            CKFloatingEntryTitleInputSpacing;

        /// <summary>
        /// Also recomputed on each read, giving 1 + 1 = 2 with the values shown.
        /// </summary>
        public static double CKFloatingEntryUnderlineRowHeight =>
            CKFloatingEntryUnderlineHeight +
            CKFloatingEntryInputUnderlineSpacing;

        public static double ChargeAmountBigTextFontSize = 72;
        public static double ChargeAmountBigCurrencyFontSize = 24;

        public static double ChargeAmountSmallTextFontSize = 48;
        public static double ChargeAmountSmallCurrencyFontSize = 18;

        //TabBar FAB
        public static double TabBarFABContainerHeight = 53;

        public static double FABHeight = 60;
        public static double FABwidth = 60;
        /// <summary>
        /// Half of FABHeight and FABwidth (60).
        /// </summary>
        public static float FABCornerRadius = 30;

        public static double TabBarItemContainerHeight = 49;

        public static double SerchBarHeight = 40;

        public static Thickness SettingsSelectorPadding = new Thickness(10, 10, 10, 10);
        public static double SettingsSelectorIconSize = 20;

        public static float ItemFrameCornerRaduis = 10;
        public static Thickness ItemTitlePadding = new Thickness(20, 20, 20, 20);


        #region Result Popup
        public static float DefaultResultPopupFrameCornerRadius = 7;
        public static double DefaultResultPopupContentEdgeSpacing = 25;
        public static double DefualtResultPopupIconSize = 20;

        public static Thickness ResultPopupContentMargin = new Thickness(40, 40, 40, 40);
        public static Thickness ResultPopupContentFrameMargin = new Thickness(10, 10, 10, 10);

        /// <summary>
        /// Uses the edge spacing declared above, giving 25 on every side. If that field were
        /// declared after this one, it would still hold 0 when this initializer runs.
        /// </summary>
        public static Thickness ResultPopupContentFramePading =
            new Thickness(
                    DefaultResultPopupContentEdgeSpacing,
                    DefaultResultPopupContentEdgeSpacing,
                    DefaultResultPopupContentEdgeSpacing,
                    DefaultResultPopupContentEdgeSpacing);

        public static double ResultPopupMessageTextFontSize = 18;

        public static double ResultPopupReferenceNumberFontSize = 14;

        public static double ResultPopupTopRightCancleFrameSize = 30;

        /// <summary>
        /// Half of the 30 frame size above.
        /// </summary>
        public static float ResultPopupTopRightCancleFrameCornerRadius = 15;
        public static double ResultPopupTopRightCancleFrameIconSize = 10;

        public static double ResultPopupReferenceTopMargin = 15;

        public static double ResultPopupSuccessIconRightMargin = 10;
        #endregion
    }
}
