using BelviLix.Common;
using System.Diagnostics;

namespace BelviLix.Mobile.Common.SDK
{
#if MOBILECOMMONSDK_REPEATED_DEFINITIONS // the class again, as in 012's ExternalSDKVisualRequestProvider.cs (built): one copy
    public static class ScreenVisibility
    {
        static bool _enableKeyedEntry = true;
        static bool _enableDeviceInsertSwipeTap = true;
        public static bool EnableKeyedEntry { set => _enableKeyedEntry = value; }
        public static bool EnableDeviceInsertSwipeTap { set=> _enableDeviceInsertSwipeTap = value; }

        public static NewTransactionFormVisibilityType GetFormVisibilityType
        {
            get
            {
                if(_enableKeyedEntry && _enableDeviceInsertSwipeTap)
                {
                    return NewTransactionFormVisibilityType.Both;
                }else if(_enableKeyedEntry && !_enableDeviceInsertSwipeTap)
                {
                    return NewTransactionFormVisibilityType.KeyedOnly;
                }else if(!_enableKeyedEntry && _enableDeviceInsertSwipeTap)
                {
                    return NewTransactionFormVisibilityType.DeviceOnly;
                }else
                {
                    Debug.WriteLine("Something has seriously gone wrong here");
                    return NewTransactionFormVisibilityType.Both;
                }
            }
        }
    }
#endif

    public static class SDKUIOptions
    {
        static bool _closeSDKUIOnProcessedTransaction = false;
        public static bool CloseSDKUIOnProcessedTransaction { set => _closeSDKUIOnProcessedTransaction = value; }
    }
}
