using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// Signature capture for a processed transaction; the pad is handed to the view model.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignaturePage : BindablePopupPage<SignatureViewModel>
    {
        public SignaturePage(SignatureViewModel vm) : base(vm)
        {
            InitializeComponent();
            vm.SetSignatureHost(signaturePad);
        }
    }
}
