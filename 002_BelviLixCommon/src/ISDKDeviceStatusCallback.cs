namespace BelviLix.Common
{
    /// <summary>The vendor's callback of the payment terminal's device status (its text).</summary>
    public interface ISDKDeviceStatusCallback
    {
        void OnDeviceStatus(string message);
    }
}
