namespace BelviLix.Domain.Args
{
    /// <summary>
    /// A transaction run on a payment-engine terminal: the terminal and the command it runs.
    /// </summary>
    public interface IPaymentEngineTransactionArgs : IBaseTransactionArgs, IPaymentEngineDeviceArgs
    {
        string Command { get; set; }
    }
}
