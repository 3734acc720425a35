/*
 * Holds a device key, a device group key and whether the device is remembered. The constructor
 * sets all three values, and each one remains publicly settable afterwards.
 */
using BelviLix.Mobile.Common;

namespace BelviLix.Mobile.Data
{
    /// <summary>Providers the required values for User.</summary>
    public class UserDevice
    {
        public UserDevice(string deviceKey, string deviceGroupKey, bool isRemembered)
        {
            DeviceKey = deviceKey;
            DeviceGroupKey = deviceGroupKey;
            IsRemembered = isRemembered;
        }

        public string DeviceKey { get; set; }
        public string DeviceGroupKey { get; set; }
        /// <summary>
        /// Defaults to the constructor argument. Setting it later changes only this object.
        /// </summary>
        public bool IsRemembered { get; set; }

    }

}
