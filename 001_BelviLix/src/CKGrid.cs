/*
 * A Grid subclass whose constructor only calls the base constructor.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public class CKGrid : Grid
    {
        public CKGrid() : base()
        {

        }
    }
}
