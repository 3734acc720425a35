namespace BelviLix.Domain.Args
{
    /// <summary>
    /// Where the payment-engine terminal is reached on the network.
    /// </summary>
    public interface IPaymentEngineDeviceArgs
    {
        string IPAddress { get; set; }
        string Port { get; set; }
        string Device { get; set; }
    }
}
