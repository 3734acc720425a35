/*
 * Receives device status messages as strings through an ISDKDeviceStatusCallback implementation,
 * with a static handler whose constants name an NSNotificationCenter notification and its
 * event-argument key.
 */
using BelviLix.Common;
using Foundation;

namespace IxnoVo;

public class DeviceStatusCallback : ISDKDeviceStatusCallback
{
    public void OnDeviceStatus(string message)
    {
    }
}

public static class DeviceStatusCallbackHandler
{
    private const string KEY_EVENTARGS = "DeviceStatusCallbackHandler_Notification_Key";

    private const string NSNotificationCenter_NameParameter = "IxnoVo_DeviceStatus_callback_tag_";

    internal static void WrapAndSend(string message)
    {
    }
}
