using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The tint as a bindable property, for styles; it passes the value on to TintColor.
    /// </summary>
    public partial class CKImage
    {
        public static readonly BindableProperty TintColorProperty = BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(CKImage), Color.Default,
            propertyChanged: (b, o, n) => ((CKImage)b).TintColor = (Color)n);
    }
}
