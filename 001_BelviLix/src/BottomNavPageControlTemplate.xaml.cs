/*
 * Code-behind for a XAML control template; its constructor only loads the XAML.
 */
using BelviLix.Mobile.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace BelviLix
{
    public partial class BottomNavPageControlTemplate : ControlTemplate
    {
        public BottomNavPageControlTemplate()
        {
            InitializeComponent();
        }
    }
}
