/*
 * Image control whose settings come from its XAML markup.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class LoginFlowBelviLixLogoView : Image
    {
        public LoginFlowBelviLixLogoView()
        {
            // Applies the XAML-declared settings when the image is built.
            InitializeComponent();
        }
    }
}
