/*
 * Fetches batches matching a filter, wrapped in a service result.
 */
using BelviLix.Domain.Models;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public interface IBatchService
    {
        Task<ServiceResult<BatchResponse>> GetBetches(BatchFilter filter);
    }
}
