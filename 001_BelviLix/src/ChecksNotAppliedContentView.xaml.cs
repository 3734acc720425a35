/*
 * Content view whose constructor only loads its layout defined in XAML.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class ChecksNotAllowedContentView
    {
        public ChecksNotAllowedContentView()
        {
            InitializeComponent();
        }
    }
}
