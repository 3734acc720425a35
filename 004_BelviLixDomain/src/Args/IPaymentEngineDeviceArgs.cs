namespace BelviLix.Domain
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
