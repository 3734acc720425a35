/*
 * Arguments for a tap-to-phone transaction. The constructor pins the base payment method type to
 * TapToPhone, and settable properties carry the command, redirect URL, time stamp, cashback
 * amount, currency, flags and a timeout count.
 */
using System;
using BelviLix.Common;

namespace BelviLix.Domain.Args
{
    public class TapToPhoneTransactionArgs : TransactionBaseArgs, ITapToPhoneTransactionArgs
    {
        public TapToPhoneTransactionArgs() : base(PaymentMethodType.TapToPhone)
        {
        }

        public string Command { get; set; }
        public string RedirectURL { get; set; }
        public DateTime Timestamp  { get; set; }
        public double CashbackAmount  { get; set; }
        public string Currency  { get; set; }
        public bool Debug  { get; set; }
        public bool UseSUT  { get; set; }
        public int TimeoutSeconds  { get; set; }
    }
}
