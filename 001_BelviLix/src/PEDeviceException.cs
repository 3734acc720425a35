using System;

namespace Domain.Models.PaymentEngine.GlobalPayments
{
    /// <summary>
    /// A network terminal could not be stored, changed or removed; the message says why.
    /// </summary>
    public class PEDeviceException : Exception
    {
        public PEDeviceException(string message) : base(message)
        {
        }
    }
}
