using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The underline as bindable properties, for XAML styles; they pass the value on to
    /// DrawUnderline and UnderlineColor.
    /// </summary>
    public partial class CKLabel
    {
        public static readonly BindableProperty DrawUnderlineProperty = BindableProperty.Create(nameof(DrawUnderline), typeof(bool), typeof(CKLabel), false,
            propertyChanged: (b, o, n) => ((CKLabel)b).DrawUnderline = (bool)n);

        public static readonly BindableProperty UnderlineColorProperty = BindableProperty.Create(nameof(UnderlineColor), typeof(Color), typeof(CKLabel), default(Color),
            propertyChanged: (b, o, n) => ((CKLabel)b).UnderlineColor = (Color)n);
    }
}
