/*
 * An Editor that adds a bindable CursorColor; nothing in this class applies the colour, it only
 * stores it for whatever reads the property.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public class CKAmountEditor : Editor
    {
        public static readonly BindableProperty CursorColorProperty = BindableProperty.Create(nameof(CursorColor), typeof(Color), typeof(CKAmountEditor));

        public Color CursorColor
        {
            get { return (Color)GetValue(CursorColorProperty); }
            set { SetValue(CursorColorProperty, value); }
        }
    }
}
