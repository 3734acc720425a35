using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Extended Implementation of StackLayout to overide space
    /// </summary>
    /// <seealso cref="Xamarin.Forms.StackLayout" />
    public class CKStackLayout : StackLayout
    {
        public CKStackLayout()
        {
            // Zero gap between children; an instance can still set Spacing afterwards.
            Spacing = 0;
        }
    }
}
