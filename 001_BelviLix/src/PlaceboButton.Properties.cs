/*
 * Declares the button's bindable properties, each created with a default value and a change
 * callback that casts the new value and copies it into the plain property of the same name, so a
 * value set by a binding or style reaches the button. The row and column collections are read from
 * TapGestureRecognizer, with a fresh empty collection when it is null.
 */
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The button's bindable properties, for XAML bindings and styles; each passes its value on to
    /// the plain property of the same name. The rows and columns are those of the inner grid.
    /// </summary>
    public partial class PlaceboButton
    {
        /// <summary>
        /// Text defaults to null, and the callback casts the new value to string, so a binding that
        /// yields null sets Text to null.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(PlaceboButton), null,
            propertyChanged: (b, o, n) => ((PlaceboButton)b).Text = (string)n);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(PlaceboButton), Color.Default,
            propertyChanged: (b, o, n) => ((PlaceboButton)b).TextColor = (Color)n);

        /// <summary>
        /// Only this disabled colour defaults to Gray; the background and border disabled colours
        /// below default to LightGray.
        /// </summary>
        public static readonly BindableProperty TextColorDisabledProperty = BindableProperty.Create(nameof(TextColorDisabled), typeof(Color), typeof(PlaceboButton), Color.Gray,
            propertyChanged: (b, o, n) => ((PlaceboButton)b).TextColorDisabled = (Color)n);

        public static readonly BindableProperty BackgroundColorDisabledProperty = BindableProperty.Create(nameof(BackgroundColorDisabled), typeof(Color), typeof(PlaceboButton), Color.LightGray,
            propertyChanged: (b, o, n) => ((PlaceboButton)b).BackgroundColorDisabled = (Color)n);

        public static readonly BindableProperty BorderColorDisabledProperty = BindableProperty.Create(nameof(BorderColorDisabled), typeof(Color), typeof(PlaceboButton), Color.LightGray,
            propertyChanged: (b, o, n) => ((PlaceboButton)b).BorderColorDisabled = (Color)n);

        /// <summary>
        /// When TapGestureRecognizer is null, each read returns a new, separate empty collection
        /// rather than a shared one.
        /// </summary>
        private RowDefinitionCollection RowDefinitions => TapGestureRecognizer?.RowDefinitions ?? new RowDefinitionCollection();

        private ColumnDefinitionCollection ColumnDefinitions => TapGestureRecognizer?.ColumnDefinitions ?? new ColumnDefinitionCollection();
    }
}
