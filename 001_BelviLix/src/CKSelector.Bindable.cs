/*
 * Declares the selector's static bindable properties, each with a change callback that casts the
 * new value and assigns it to the instance property, so values flow one way from the bindable
 * store into the plain properties. Xamarin.Forms runs a propertyChanged callback only when the
 * stored value actually changes. A default (null, -1, false or 0) that is never replaced therefore
 * never reaches the plain setter.
 */
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The selector's underline and colour state, and its bindable properties for XAML bindings
    /// and styles; each passes its value on to the plain property of the same name.
    /// </summary>
    public partial class CKSelector
    {
        private bool _drawUnderline;
        private Color _underlineColor;
        private double _underlineSpacing;
        private Color _backgroundColorDisabled;
        private Color _cachedBackgroundColor;

        /// <summary>
        /// Null is both the default and a valid string cast, so setting Text back to null after a
        /// string passes null on.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(CKSelector), null,
            propertyChanged: (b, o, n) => ((CKSelector)b).Text = (string)n);

        public static readonly BindableProperty ClickCommandProperty = BindableProperty.Create(nameof(ClickCommand), typeof(Command), typeof(CKSelector), null,
            propertyChanged: (b, o, n) => ((CKSelector)b).ClickCommand = (Command)n);

        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(CKSelector), null,
            propertyChanged: (b, o, n) => ((CKSelector)b).Icon = (string)n);

        /// <summary>
        /// The -1 defaults for both icon sizes stay in the bindable store; IconHeight and IconWidth
        /// are assigned only once a different value is set.
        /// </summary>
        public static readonly BindableProperty IconHeightProperty = BindableProperty.Create(nameof(IconHeight), typeof(double), typeof(CKSelector), -1d,
            propertyChanged: (b, o, n) => ((CKSelector)b).IconHeight = (double)n);

        public static readonly BindableProperty IconWidthProperty = BindableProperty.Create(nameof(IconWidth), typeof(double), typeof(CKSelector), -1d,
            propertyChanged: (b, o, n) => ((CKSelector)b).IconWidth = (double)n);

        public static readonly BindableProperty DrawUnderlineProperty = BindableProperty.Create(nameof(DrawUnderline), typeof(bool), typeof(CKSelector), false,
            propertyChanged: (b, o, n) => ((CKSelector)b).DrawUnderline = (bool)n);

        public static readonly BindableProperty UnderlineSpacingProperty = BindableProperty.Create(nameof(UnderlineSpacing), typeof(double), typeof(CKSelector), 0d,
            propertyChanged: (b, o, n) => ((CKSelector)b).UnderlineSpacing = (double)n);
    }
}
