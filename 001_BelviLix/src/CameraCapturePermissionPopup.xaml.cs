/*
 * Popup page bound to the camera card capture view model; the constructor loads its XAML, which is
 * compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CameraCapturePermissionPopup : BindablePopupPage<CameraCardCaptureViewModel>
    {
        public CameraCapturePermissionPopup(CameraCardCaptureViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
