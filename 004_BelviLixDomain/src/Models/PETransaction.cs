/*
 * Adds no members to Transaction and declares BelviLix.Common.ITransaction, so an instance can be
 * used wherever that interface is expected.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using BelviLix.Common;
using BelviLix.Domain.Models.PaymentEngine;
using BelviLix.Mobile.Common;

namespace BelviLix.Domain.Models
{
    public class PETransaction : Transaction, BelviLix.Common.ITransaction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PETransaction() : base() { }
    }
}
