/*
 * Plain settable holder for a payment-engine terminal's IP address, port and device text,
 * implementing IPaymentEngineDeviceArgs.
 */
using BelviLix.Common;

namespace BelviLix.Domain.Args
{
    public class PaymentEngineDeviceArgs : IPaymentEngineDeviceArgs
    {
        public string IPAddress { get; set; }
        public string Port { get; set; }
        public string Device { get; set; }
    }
}
