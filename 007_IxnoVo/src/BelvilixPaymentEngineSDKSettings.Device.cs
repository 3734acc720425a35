/// <summary>The terminal the engine sends to: the vendor's device name and IP address.</summary>
public partial class BelvilixPaymentEngineSDKSettings
{
    string BelviLix.Common.ISDKPaymentEngineNamingSettings.Device => deviceName;

    string BelviLix.Common.ISDKPaymentEngineNamingSettings.IpAddress => deviceIpAddress;
}
