/*
 * Code-behind for a XAML control template, with a static property that builds a new instance on
 * every read.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class PopupControlTemplate : ControlTemplate
    {
        public static PopupControlTemplate Generate => new PopupControlTemplate();

        public PopupControlTemplate() => InitializeComponent();
    }
}
