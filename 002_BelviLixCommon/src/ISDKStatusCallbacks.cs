namespace BelviLix.Common
{
    /// <summary>The vendor app's callback for the payment terminal's device status texts.</summary>
    public interface ISDKDeviceStatusCallback
    {
        void OnDeviceStatus(string message);
    }

    /// <summary>The vendor app's callback for the running transaction's status texts.</summary>
    public interface ISDKTransactionStatusCallback
    {
        void OnTransactionStatus(string message);
    }
}
