/*
 * Builds Xamarin.Forms Style objects in code for entries, buttons, icons, selectors and charge
 * amounts, with the StyleExtensions.Apply helper. Each property adds one Setter per Apply call to
 * a new Style for a given target type. Colours and sizes come from the Colors and Dimens classes
 * or from literals. Some styles set ApplyToDerivedTypes so that subclasses of the target type can
 * use them too.
 */
using Autofac;


using Xamarin.Forms;

namespace BelviLix
{
    public static class Styles
    {
        /// <summary>
        /// Each getter builds a fresh Style on every read. Two reads give separate objects, and a
        /// change to one does not reach controls that use the other.
        /// </summary>
        public static Xamarin.Forms.Style FloatingEntryDefaultStyle
        {
            get
            {
                var renderStyle = new Style(typeof(CKFloatingEntry));
                // Placeholder and entry text share size 16.0. The cursor and the focused underline
                // share DefaultRed, so the focus cues use one colour.
                renderStyle.Apply(CKFloatingEntry.PlaceholderColorProperty, Colors.EntryDarkDefaultPlaceholderColor);
                renderStyle.Apply(CKFloatingEntry.PlaceholderFontSizeProperty, 16.0);
                renderStyle.Apply(CKFloatingEntry.FontSizeProperty, 16.0);
                renderStyle.Apply(CKFloatingEntry.TextColorProperty, Colors.EntryDarkDefaultTextColor);
                renderStyle.Apply(CKFloatingEntry.CursorColorProperty, Colors.DefaultRed);
                renderStyle.Apply(CKFloatingEntry.DrawUnderlineProperty, true);
                renderStyle.Apply(CKFloatingEntry.UnderlineFocusedColorProperty, Colors.DefaultRed);
                renderStyle.Apply(CKFloatingEntry.UnderlineUnfocusedColorProperty, Colors.EntryDarkUnfocusedUnderlineColor);
                // The underline is drawn with spacing 11.0. SelectorWithoutUnderlineStyle turns
                // the underline off and sets the spacing to 0.0.
                renderStyle.Apply(CKFloatingEntry.UnderlineSpacingProperty, 11.0);
                
                return renderStyle;
            }
        }
        public static Xamarin.Forms.Style ButtonWhite
        {
            get
            {
                var buttonStyle = new Style(typeof(Button));
                // Button.CornerRadius is an int property, hence a plain 4. The Frame-based styles
                // below pass 4f because Frame.CornerRadius is a float.
                buttonStyle.Apply(Xamarin.Forms.Button.CornerRadiusProperty, 4);
                buttonStyle.Apply(Xamarin.Forms.Button.BorderColorProperty, Colors.Gray2);
                buttonStyle.Apply(Xamarin.Forms.Button.BorderWidthProperty, 1.0);
                buttonStyle.Apply(Xamarin.Forms.Button.TextColorProperty, Colors.TextGray2);
                buttonStyle.Apply(Xamarin.Forms.Button.BackgroundColorProperty, Color.White);
                buttonStyle.Apply(Xamarin.Forms.Button.FontSizeProperty, 16.0);
                return buttonStyle;
            }
        }
        public static Xamarin.Forms.Style ButtonRed
        {
            get
            {
                // Unlike ButtonWhite, this style has no border setters, so border colour and width
                // keep the button's own values.
                var buttonStyle = new Style(typeof(Button));
                buttonStyle.Apply(Xamarin.Forms.Button.CornerRadiusProperty, 4);
                buttonStyle.Apply(Xamarin.Forms.Button.BackgroundColorProperty, Colors.DefaultRed);
                buttonStyle.Apply(Xamarin.Forms.Button.TextColorProperty, Color.White);
                buttonStyle.Apply(Xamarin.Forms.Button.FontSizeProperty, 16.0);
                return buttonStyle;
            }
        }
        public static Xamarin.Forms.Style PlaceboButtonRed
        {
            get
            {
                // Targets PlaceboButton directly and gives each of background, text and border an
                // enabled colour and a disabled colour.
                var buttonStyle = new Style(typeof(PlaceboButton));
                buttonStyle.Apply(Xamarin.Forms.Frame.CornerRadiusProperty, 4f);
                buttonStyle.Apply(Xamarin.Forms.Frame.BackgroundColorProperty, Colors.ButtonRedEnabled);
                buttonStyle.Apply(PlaceboButton.BackgroundColorDisabledProperty, Colors.ButtonRedDisabled);
                buttonStyle.Apply(PlaceboButton.TextColorProperty, Colors.ButtonRedTextEnabled);
                buttonStyle.Apply(PlaceboButton.TextColorDisabledProperty, Colors.ButtonRedTextDisabled);
                buttonStyle.Apply(Xamarin.Forms.Frame.BorderColorProperty, Colors.ButtonRedBorderEnabled);
                buttonStyle.Apply(PlaceboButton.BorderColorDisabledProperty, Colors.ButtonRedBorderDisabled);
                return buttonStyle;
            }
        }
        public static Xamarin.Forms.Style PlaceboButtonWhite
        {
            get
            {
                // Targets Frame with ApplyToDerivedTypes, so it can also be used on Frame
                // subclasses.
                var buttonStyle = new Style(typeof(Frame));
                buttonStyle.ApplyToDerivedTypes = true;
                buttonStyle.Apply(Xamarin.Forms.Frame.CornerRadiusProperty, 4f);
                buttonStyle.Apply(Xamarin.Forms.Frame.BackgroundColorProperty, Colors.DefaultRed);
                buttonStyle.Apply(PlaceboButton.BackgroundColorDisabledProperty, Color.White);
                buttonStyle.Apply(PlaceboButton.TextColorProperty, Color.White);
                buttonStyle.Apply(PlaceboButton.TextColorDisabledProperty, Colors.ButtonGrayDisabled);
                buttonStyle.Apply(Xamarin.Forms.Frame.BorderColorProperty, Color.Transparent);
                buttonStyle.Apply(PlaceboButton.BorderColorDisabledProperty, Colors.ButtonGrayDisabled);
                return buttonStyle;
            }
        }
        public static Xamarin.Forms.Style PlaceboButtonWhiteEnabledAlways
        {
            get
            {
                // The enabled and disabled setters carry the same colours, so the control looks
                // the same in either state.
                var buttonStyle = new Style(typeof(Frame));
                buttonStyle.ApplyToDerivedTypes = true;
                buttonStyle.Apply(Xamarin.Forms.Frame.CornerRadiusProperty, 4f);
                buttonStyle.Apply(Xamarin.Forms.Frame.BackgroundColorProperty, Color.White);
                buttonStyle.Apply(PlaceboButton.BackgroundColorDisabledProperty, Color.White);
                buttonStyle.Apply(PlaceboButton.TextColorProperty, Colors.ButtonWhiteTextColor);
                buttonStyle.Apply(PlaceboButton.TextColorDisabledProperty, Colors.ButtonWhiteTextColor);
                buttonStyle.Apply(Xamarin.Forms.Frame.BorderColorProperty, Colors.ButtonWhiteBorderColor);
                buttonStyle.Apply(PlaceboButton.BorderColorDisabledProperty, Colors.ButtonWhiteBorderColor);
                return buttonStyle;
            }
        }

        public static Xamarin.Forms.Style EntryIconContainer_FrameStyle
        {
            get
            {
                var controlStyle = new Style(typeof(Frame));
                controlStyle.ApplyToDerivedTypes = true;
                // Gives a fixed square box of 42.0 by 42.0.
                controlStyle.Apply(Xamarin.Forms.Frame.HeightRequestProperty, 42.0);
                controlStyle.Apply(Xamarin.Forms.Frame.WidthRequestProperty, 42.0);
                return controlStyle;
            }
        }
        public static Xamarin.Forms.Style EntryIcon_ImageStyle
        {
            get
            {
                var controlStyle = new Style(typeof(Image));
                controlStyle.ApplyToDerivedTypes = true;
                // Width and height both come from Dimens.EntryIconSize, which keeps the icon
                // square. The centre options place it in the middle of its parent.
                controlStyle.Apply(Image.HeightRequestProperty, Dimens.EntryIconSize);
                controlStyle.Apply(Image.WidthRequestProperty, Dimens.EntryIconSize);
                controlStyle.Apply(CKImage.TintColorProperty, Colors.IconTintGray);
                controlStyle.Apply(Xamarin.Forms.View.VerticalOptionsProperty, Xamarin.Forms.LayoutOptions.Center);
                controlStyle.Apply(Xamarin.Forms.View.HorizontalOptionsProperty, Xamarin.Forms.LayoutOptions.Center);
                return controlStyle;
            }
        }
        public static Xamarin.Forms.Style ActivityIndicatorStyle
        {
            get
            {
                var controlStyle = new Style(typeof(ActivityIndicator));
                controlStyle.ApplyToDerivedTypes = true;
                // A 36.0 by 36.0 indicator in DefaultRed, the same accent colour used for cursors
                // and focused underlines above.
                controlStyle.Apply(VisualElement.HeightRequestProperty, 36.0);
                controlStyle.Apply(VisualElement.WidthRequestProperty, 36.0);
                controlStyle.Apply(ActivityIndicator.ColorProperty, Colors.DefaultRed);
                return controlStyle;
            }
        }
        public static Xamarin.Forms.Style SelectorWithoutUnderlineStyle
        {
            get
            {
                var selectorWithoutUnderlineStyle = new Style(typeof(CKSelector));
                selectorWithoutUnderlineStyle.ApplyToDerivedTypes = true;
                selectorWithoutUnderlineStyle.Apply(Xamarin.Forms.Frame.CornerRadiusProperty, 10);
                // The icon is given by resource name as a plain string. Its size comes from
                // Dimens.SettingsSelectorIconSize for both sides.
                selectorWithoutUnderlineStyle.Apply(CKSelector.IconProperty, "arrows_up_down_48");
                selectorWithoutUnderlineStyle.Apply(CKSelector.IconHeightProperty, Dimens.SettingsSelectorIconSize);
                selectorWithoutUnderlineStyle.Apply(CKSelector.IconWidthProperty, Dimens.SettingsSelectorIconSize);
                selectorWithoutUnderlineStyle.Apply(CKSelector.DrawUnderlineProperty, false);
                selectorWithoutUnderlineStyle.Apply(CKSelector.BackgroundColorProperty, Color.White);
                selectorWithoutUnderlineStyle.Apply(CKSelector.UnderlineSpacingProperty, 0.0);
                return selectorWithoutUnderlineStyle;
            }
        }
        public static Xamarin.Forms.Style ChargeAmountWithoutMinusSign
        {
            get
            {
                // The two ChargeAmount styles differ only in text colours and
                // ShowMinusSignVisible. The minus-sign style uses one colour for both amount and
                // currency.
                var controlStyle = new Style(typeof(ChargeAmount));
                controlStyle.ApplyToDerivedTypes = true;
                controlStyle.Apply(ChargeAmount.AmountTextColorProperty, Color.Black);
                controlStyle.Apply(ChargeAmount.CurrencyTextColorProperty, Colors.TextGray1);
                controlStyle.Apply(ChargeAmount.ShowMinusSignVisibleProperty, false);
                return controlStyle;
            }
        }
        public static Xamarin.Forms.Style ChargeAmountWithMinusSign
        {
            get
            {
                var controlStyle = new Style(typeof(ChargeAmount));
                controlStyle.ApplyToDerivedTypes = true;
                controlStyle.Apply(ChargeAmount.AmountTextColorProperty, Colors.ChargeAmountWithMinusSignTextColor);
                controlStyle.Apply(ChargeAmount.CurrencyTextColorProperty, Colors.ChargeAmountWithMinusSignTextColor);
                controlStyle.Apply(ChargeAmount.ShowMinusSignVisibleProperty, true);
                return controlStyle;
            }
        }
    }

    public static partial class StyleExtensions
    {
        /// <summary>
        /// Each call appends one Setter to style.Setters. Calling it twice for the same property
        /// adds two setters rather than replacing the first.
        /// </summary>
        public static void Apply(this Style style, BindableProperty prop, object val)
        {
            var setter = new Setter
            {
                Property = prop,
                Value = val
            };
            style.Setters.Add(setter);
        }
    }
}
