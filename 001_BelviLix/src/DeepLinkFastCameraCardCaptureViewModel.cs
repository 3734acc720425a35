/*
 * Camera card-capture view model for the fast deep-link flow, adding no members.
 */
using static BelviLix.Constants;
using BelviLix.Mobile.ViewModel;
using BelviLix.Utility;

namespace BelviLix
{
    public class DeepLinkFastCameraCardCaptureViewModel : CameraCardCaptureViewModel
    {
    }
}
