/*
 * Loads the merchant description and saves changes to it, both wrapped in ServiceResult; the
 * update returns no data.
 */
using BelviLix.Domain.Models;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public interface IMerchantService
    {
        Task<ServiceResult<DescribeMerchant>> LoadDescribeMerchant();

        Task<ServiceResult> UpdateMerchant(DescribeMerchant merchant);
    }
}
