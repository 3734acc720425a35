using System;
using BelviLix.Domain.Models;

namespace BelviLix.Common
{
    /// <summary>
    /// Tap to pay on the iPhone: what it reports while it reads a card, and the transaction it
    /// makes.
    /// </summary>
    public interface ITTPiOSService
    {
        event Action IOSVersionNotSupported;
        event Action IPhoneModelNotSupported;
        event Action<TransactionBase> OnTransaction;
        event Action<TTPIOSMessage> OnMessage;
        event Action<TTPIOSNativeMessage> OnNativeMessage;
        event Action<int> OnProgress;
    }

    /// <summary>
    /// A message of the tap-to-pay reading, and one of the platform's own reader.
    /// </summary>
    public class TTPIOSMessage
    {
    }

    public class TTPIOSNativeMessage
    {
    }
}
