/*
 * Arguments for a payment-engine transaction. The constructor fixes the base payment method type
 * to PaymentEngine, and settable strings carry the terminal's address, port, device and command.
 */
using BelviLix.Common;

namespace BelviLix.Domain.Args
{
    public class PaymentEngineTransactionArgs : TransactionBaseArgs, IPaymentEngineTransactionArgs
    {
        public PaymentEngineTransactionArgs() : base(PaymentMethodType.PaymentEngine)
        {
        }

        public string IPAddress { get; set; }
        public string Port { get; set; }
        public string Device { get; set; }
        public string Command { get; set; }
    }
}
