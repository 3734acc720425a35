using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The label of the checkbox and code controls. A code control's digit keeps a placeholder
    /// ("_") and its colour for the platform to show while the digit is empty.
    /// </summary>
    public class CustomLabel : Label
    {
        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create("Placeholder", typeof(string), typeof(CustomLabel), null);

        public static readonly BindableProperty PlaceholderColorProperty =
            BindableProperty.Create("PlaceholderColor", typeof(Color), typeof(CustomLabel), Color.Default);
    }
}
