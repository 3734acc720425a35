/*
 * Answers required-field lookups with a new LoadTransactionRequiredFieldsData built from false on
 * each call; the class keeps no state.
 */
using System.Runtime.CompilerServices;
using BelviLix.Mobile.Data;

namespace BelviLix.Domain.Services
{
    public class NothingRequiredCache : ITransactionRequiredFieldsCache
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NothingRequiredCache() { }

        public LoadTransactionRequiredFieldsData GetTransactionRequiredFieldsCache() => new LoadTransactionRequiredFieldsData(false);
    }
}
