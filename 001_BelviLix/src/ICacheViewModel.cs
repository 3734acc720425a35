/*
 * Declares cached loading for transaction history, customers, recurring schedules, dashboard,
 * closed batches and open batches. Each area pairs a params property with a Get method that takes
 * params of that type and with at least one Clean method. The dashboard reuses the transaction
 * history params type and has separate Clean methods for its model and its params. Only the first
 * three areas take a loadMore flag.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Models.PaymentEngine;
using BelviLix.Domain.Services;
using System.Threading;
using System.Threading.Tasks;

namespace BelviLix
{
    public interface ICacheViewModel
    {
        TransactionHistoryCacheModelParams TransactionHistoryCacheModelParams { get; }
        /// <summary>
        /// The cancellation token and loadMore default to none and false, so callers can pass just
        /// the params.
        /// </summary>
        Task<ServiceResult<LastHistoryRequest>> GetTransactionHistory(TransactionHistoryCacheModelParams prms, CancellationToken cancellationToken = default, bool loadMore = false);
        void CleanTransactionHistoryCacheModel();
        CustomerCacheModelParams CustomerCacheModelParams { get; }
        Task<ServiceResult<CustomersResponse>> GetCustomers(CustomerCacheModelParams prms, bool loadMore = false);
        void CleanCustomersCacheModel();
        RecurringSchedulesCacheModelParams RecurringSchedulesCacheModelParams { get; }
        Task<ServiceResult<RecurringScheduleListResponse>> GetRecurringSchedules(RecurringSchedulesCacheModelParams prms, bool loadMore = false);
        void CleanRecurringScheudulesCacheModel();
        TransactionHistoryCacheModelParams DashboardCacheModelParams { get; }
        Task<ServiceResult<LastHistoryRequest>> GetDashboard(TransactionHistoryCacheModelParams prms);
        void CleanDashboardCacheModel();
        void CleanDashboardCacheParams();
        ClosedBatchCacheModelParams ClosedBathcCacheModelParams { get; }
        Task<ServiceResult<BatchResponse>> GetClosedBatches(ClosedBatchCacheModelParams prms);
        void CleanClosedCacheModel();
        OpenBathcCacheModelParams OpenBathcCacheModelParams { get; }
        Task<ServiceResult<OpenBatchCacheResponse>> GetOpenBatches(OpenBathcCacheModelParams prms);
        void CleanOpenBatchCacheModel();
    }
}
