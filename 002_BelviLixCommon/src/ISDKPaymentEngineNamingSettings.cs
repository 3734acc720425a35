namespace BelviLix.Common
{
    /// <summary>
    /// Where the payment-engine terminal is reached and how long to wait for it.
    /// </summary>
    public interface ISDKPaymentEngineNamingSettings
    {
        string Device_IP_Port { set; }
        string Device_IP_Address { set; }
        string Device_Name { set; }
        int Device_Timeout { set; }
    }
}
