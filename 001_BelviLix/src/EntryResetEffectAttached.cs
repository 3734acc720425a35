using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>The attached properties the entry reset effect applies on the platform: the cursor colour and the text padding.</summary>
    public static class EntryResetEffectAttached
    {
        public static readonly BindableProperty CursorColorProperty =
            BindableProperty.CreateAttached("CursorColor", typeof(Color), typeof(EntryResetEffectAttached), Color.Default);

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.CreateAttached("Padding", typeof(Thickness), typeof(EntryResetEffectAttached), default(Thickness));

        public static Color GetCursorColor(BindableObject view) => (Color)view.GetValue(CursorColorProperty);

        public static Thickness GetPadding(BindableObject view) => (Thickness)view.GetValue(PaddingProperty);
    }
}
