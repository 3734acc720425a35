/*
 * Fills two ResourceDictionary subclasses in their constructors. One holds two named colors; the
 * other holds a label style and a read-only entry style built from the app's colors and fonts.
 * Views find every entry by its string key, so renaming a key breaks each lookup of it.
 */
using Xamarin.Forms;

namespace BelviLix.Mobile.Common.Styles
{
    /// <summary>
    /// The colors the app's views read by key from the application's resources.
    /// </summary>
    public class Colors : ResourceDictionary
    {
        public Colors()
        {
            // The key is the name a view asks for; the value is a Xamarin.Forms color.
            Add("WhiteSmokeColor", Color.WhiteSmoke);
            Add("LightGrayColor", Color.LightGray);
        }
    }
}

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// The styles the app's views read by key from the application's resources (the batch list's
    /// header title and its read-only entries), as the batch list page defines them for itself.
    /// </summary>
    public class CKSDKStyles : ResourceDictionary
    {
        public CKSDKStyles()
        {
            var headerTitleStyle = new Style(typeof(CKLabel));
            headerTitleStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = BelviLix.Colors.TextGray1 });
            // 14d is a double, the type the font-size properties hold.
            headerTitleStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            headerTitleStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = Fonts.SFProDisplaySemibold });
            // Added under a key, so the style is explicit: it applies only where a view names
            // "HeaderTitle", not to every CKLabel.
            Add("HeaderTitle", headerTitleStyle);

            var entryStyle = new Style(typeof(CKFloatingEntry));
            // Disabled, so the entries display values without taking input.
            entryStyle.Setters.Add(new Setter { Property = VisualElement.IsEnabledProperty, Value = false });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.TextColorProperty, Value = BelviLix.Colors.TextGray1 });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.TextFontFamilyProperty, Value = Fonts.SFProDisplayRegular });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.FontSizeProperty, Value = 14d });
            // MultiplyAlpha(0.4) scales the color's alpha, so an opaque TextGray1 becomes 40%
            // opaque for the placeholder.
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.PlaceholderColorProperty, Value = BelviLix.Colors.TextGray1.MultiplyAlpha(0.4) });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.PlaceholderFontFamilyProperty, Value = Fonts.SFProDisplayMedium });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.PlaceholderFontSizeProperty, Value = 14d });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
            entryStyle.Setters.Add(new Setter { Property = Xamarin.Forms.View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            entryStyle.Setters.Add(new Setter { Property = Xamarin.Forms.View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.SecondPlaceholderProperty, Value = "-" });
            // The second placeholder "-" is drawn in the same faded color as the first.
            entryStyle.Setters.Add(new Setter { Property = CKFloatingEntry.SecondPlaceholderColorProperty, Value = BelviLix.Colors.TextGray1.MultiplyAlpha(0.4) });
            // Explicit as well: only entries that name "Entry" get these setters.
            Add("Entry", entryStyle);
        }
    }
}
