/*
 * Records a device key, its device group key and whether the device is remembered. The constructor
 * sets all three, and the write-only properties can overwrite them later. The class exposes no
 * getters, so the values are readable only inside it.
 */
namespace BelviLix.Common
{
    public class UserDevice
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _deviceKey;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _deviceGroupKey;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _isRemembered;

        public UserDevice(string deviceKey, string deviceGroupKey, bool isRemembered)
        {
            _deviceKey = deviceKey;
            _deviceGroupKey = deviceGroupKey;
            _isRemembered = isRemembered;
        }

        public string DeviceKey
        {
            set
            {
                _deviceKey = value;
            }
        }

        public string DeviceGroupKey
        {
            set
            {
                _deviceGroupKey = value;
            }
        }

        public bool IsRemembered
        {
            set
            {
                _isRemembered = value;
            }
        }
    }
}
