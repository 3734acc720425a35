/*
 * Objective-C callers set device connection values through four write-only properties exported
 * under these names. Each setter stores its value in the matching private field, and the class
 * also implements ISDKPaymentEngineNamingSettings.
 */
using Foundation;

[Register("BelvilixPaymentEngineSDKSettings")]
public partial class BelvilixPaymentEngineSDKSettings : IxnoVo.NSObjectBase, BelviLix.Common.ISDKPaymentEngineNamingSettings
{
    private string deviceIpPort;

    private string deviceIpAddress;

    private string deviceName;

    private int deviceTimeout;

    [Export("Device_IP_Port")]
    public string Device_IP_Port { set { deviceIpPort = value; } }

    [Export("Device_IP_Address")]
    public string Device_IP_Address { set { deviceIpAddress = value; } }

    [Export("Device_Name")]
    public string Device_Name { set { deviceName = value; } }

    [Export("Device_Timeout")]
    public int Device_Timeout { set { deviceTimeout = value; } }
}
