/*
 * Stores, reads and clears recent batch searches; the save and clear calls report success as a
 * bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public interface IRecentSearchService
    {
        Task<IEnumerable<string>> GetBatchRecentSearch();

        Task<bool> PresistBatchRecentSearch(string search);

        Task<bool> DeleteBatchRecenSearch();
    }
}
