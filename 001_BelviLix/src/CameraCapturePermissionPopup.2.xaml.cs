using Xamarin.Forms;

namespace BelviLix
{
    public partial class CameraCapturePermissionPopup
    {
    }
}
