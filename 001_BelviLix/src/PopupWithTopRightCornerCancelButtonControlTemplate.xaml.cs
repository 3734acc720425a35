/*
 * A popup control template loaded from its XAML; Generate builds a new instance on each read.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class PopupWithTopRightCornerCancelButtonControlTemplate : ControlTemplate
    {
        public static PopupWithTopRightCornerCancelButtonControlTemplate Generate => new PopupWithTopRightCornerCancelButtonControlTemplate();

        public PopupWithTopRightCornerCancelButtonControlTemplate() => InitializeComponent();
    }
}
