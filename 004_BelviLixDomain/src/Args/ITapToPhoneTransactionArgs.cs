using System;

namespace BelviLix.Domain.Args
{
    /// <summary>
    /// A tap-to-pay transaction: the command, where the result goes back, and the tap settings.
    /// </summary>
    public interface ITapToPhoneTransactionArgs : IBaseTransactionArgs
    {
        string Command { get; set; }
        string RedirectURL { get; set; }
        DateTime Timestamp { get; set; }
        double CashbackAmount { get; set; }
        string Currency { get; set; }
        bool Debug { get; set; }
        bool UseSUT { get; set; }
        int TimeoutSeconds { get; set; }
    }
}
