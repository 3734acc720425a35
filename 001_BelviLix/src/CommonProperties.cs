using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Bindable properties the input controls share.
    /// </summary>
    public static class CommonProperties
    {
        /// <summary>
        /// The code a code input shows (MFAInputView redraws its digits when it changes).
        /// </summary>
        public static readonly BindableProperty CodeProperty =
            BindableProperty.CreateAttached("Code", typeof(string), typeof(CommonProperties), null);
    }
}
