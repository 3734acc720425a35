using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A plain subclass of StackLayout that adds no behaviour.
    /// </summary>
    public class CKStackLayout : StackLayout
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CKStackLayout"/> class.
        /// </summary>
        public CKStackLayout() : base()
        {

        }
    }
}
