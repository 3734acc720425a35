using Xamarin.Forms;

namespace BelviLix
{
    public static partial class Constants
    {
        /// <summary>
        /// The text colour of an entry in error: the app's red-pink (Colors.DefaultRed).
        /// </summary>
        public static readonly Color Pink = Colors.DefaultRed;

        public const string EntryIsRequired = "This field is required";
    }
}
