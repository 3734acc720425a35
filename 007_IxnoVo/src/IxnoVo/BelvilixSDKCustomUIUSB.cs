using Foundation;
using BelviLix.Common;

namespace IxnoVo
{
    /// <summary>
    /// "Wrapper Class" exposes the "BelviLix.Mobile.iOS.SDK.CustomUIManagerUSB.iOS.cs" class in Swift so it can be used in C# projects
    /// </summary>
    public class BelvilixSDKCustomUIUSB : BelvilixSDKCustomUI
    {
        private readonly ICustomUIManagerUSBiOS customUIManager;
        private ICustomUIManagerUSBiOS CustomUIManager
        {
            // The injected manager wins. Otherwise the base manager is cast with "as", giving null
            // when it is not a USB manager.
            get => customUIManager ?? base.CustomUIManagerBase as ICustomUIManagerUSBiOS;
        }
    }
}
