using System;
using BelviLix.Domain.Models;

namespace BelviLix.Domain
{
    /// <summary>
    /// A transaction refused by the app's own checks, with the transaction that caused it when there is one.
    /// </summary>
    public class BasicException : Exception
    {
        public BasicException(string message, Transaction cause = null) : base(message)
        {
            Cause_ServiceTransaction = cause;
        }

        public Transaction Cause_ServiceTransaction { get; }
    }
}
