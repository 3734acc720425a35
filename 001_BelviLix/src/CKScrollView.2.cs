using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A plain subclass that lets CKScrollBar bind to this type.
    /// </summary>
    public class CKScrollView : Xamarin.Forms.ScrollView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CKScrollView"/> class.
        /// </summary>
        public CKScrollView()
        {
        }
    }
}
