namespace BelviLix.Common
{
    /// <summary>
    /// Receives either a completed transaction or an error message with its exception.
    /// </summary>
    public interface ISDKTransactionCallback
    {
        void OnTransaction(ITransaction t);

        void OnTransactionError(string message, System.Exception ex);
    }
}
