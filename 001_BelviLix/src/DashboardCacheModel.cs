/*
 * Dashboard cache entry that adds nothing to TransactionHistoryCacheModel.
 */
namespace BelviLix
{
    public class DashboardCacheModel : TransactionHistoryCacheModel
    {
        public DashboardCacheModel() : base()
        {

        }

    }
}
