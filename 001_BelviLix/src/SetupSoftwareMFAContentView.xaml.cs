/*
 * Content view for software MFA setup, bound to SetupMFAViewModel, with its layout defined only in
 * XAML.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class SetupSoftwareMFAContentView : BindableContentView<SetupMFAViewModel>
    {
        public SetupSoftwareMFAContentView()
        {
            InitializeComponent();
        }
    }
}
