
/*
 * Declares one parameterless method that returns a LoadTransactionRequiredFieldsData; implementers
 * decide where that object comes from.
 */
namespace BelviLix.Domain.Services
{
    public interface ITransactionRequiredFieldsCache
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        LoadTransactionRequiredFieldsData GetTransactionRequiredFieldsCache();
    }
}
