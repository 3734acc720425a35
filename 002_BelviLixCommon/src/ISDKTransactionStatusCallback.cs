namespace BelviLix.Common
{
    /// <summary>The vendor's callback of the running transaction's status (its text).</summary>
    public interface ISDKTransactionStatusCallback
    {
        void OnTransactionStatus(string message);
    }
}
