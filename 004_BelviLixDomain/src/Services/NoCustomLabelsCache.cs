/*
 * Answers every custom-label request with a fresh LoadTransactionCustomLabelsData whose
 * constructor arguments are all null. Nothing is read or stored, so each call yields a new,
 * separate object.
 */
using System.Runtime.CompilerServices;
using BelviLix.Mobile.Data;

namespace BelviLix.Domain.Services
{
    public class NoCustomLabelsCache : ITransactionCustomLabelsCache
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NoCustomLabelsCache() { }

        public LoadTransactionCustomLabelsData GetTransactionCustomLabelsCache() => new LoadTransactionCustomLabelsData(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
    }
}
