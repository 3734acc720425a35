/*
 * Keeps one in-memory result for each data set (closed batches, open batches, customers, recurring
 * schedules and transaction history) in front of the batch, customer, recurring-schedule and
 * transaction services. Each Get method first checks the stored entry. If the caller's params are
 * Equal to the stored params and the stored CacheTimestamp is under 15 minutes old, it returns the
 * stored result. Otherwise it drops the entry, calls the service, and stores the new result only
 * when the service reports success. Dashboard requests are served from the transaction-history
 * entry. Events from the DBA dropdown and the three domain services clear every entry at once, so
 * the next Get of any kind goes to a service.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix
{
    public class CacheViewModel : ICacheViewModel
    {
        private readonly ILogger logger;
        private CloseedBatchCacheModel closedBatchCache;
        private OpenBatchCacheModel openBatchCache;
        /// <summary>
        /// Guarded setter: a new value replaces the stored one when nothing is stored or when the
        /// stored model does not report itself Equal to it. The Clean methods assign null through
        /// this property.
        /// </summary>
        private CloseedBatchCacheModel closedBatchCacheModel
        {
            get => closedBatchCache;
            set
            {
                if (closedBatchCache == null || !closedBatchCache.Equals(value))
                    closedBatchCache = value;
            }
        }

        /// <summary>
        /// Same replace-unless-Equal rule as the closed-batch property, applied to the open-batch
        /// entry.
        /// </summary>
        private OpenBatchCacheModel openBatchCacheModel
        {
            get => openBatchCache;
            set
            {
                if (openBatchCache == null || !openBatchCache.Equals(value))
                    openBatchCache = value;
            }
        }

        //Dependency services.
        private readonly DBADropdownViewModel dBADropdownViewModel;
        private readonly ITransactionService transactionService;
        private readonly ICustomerService customerService;
        private readonly IRecurringSheduleService recurringSheduleService;
        private readonly IBatchService batchService;
        /// <summary>
        /// Backing fields for the other cached entries. Some are written through guarded
        /// properties, and the Clean methods clear some of them directly.
        /// </summary>
        private CustomerCacheModel customerCache;
        private DashboardCacheModel dashboardCache;
        private RecurringSchedulesCacheModel recurringSchedulesCache;
        private TransactionHistoryCacheModel transactionHistoryCache;

        public ClosedBatchCacheModelParams ClosedBathcCacheModelParams { get; private set; }
        public OpenBathcCacheModelParams OpenBathcCacheModelParams { get; private set; }

        public void CleanClosedCacheModel()
        => closedBatchCacheModel = null;

        public void CleanOpenBatchCacheModel()
            => openBatchCacheModel = null;

        /// <summary>
        /// Returns closed batches for the given params, from the cached BatchResponse when it is
        /// fresh and otherwise from the batch service. Failures, including thrown exceptions, come
        /// back as a ServiceResult carrying an Error instead of propagating.
        /// </summary>
        public async Task<ServiceResult<BatchResponse>> GetClosedBatchModelAsync(ClosedBatchCacheModelParams prms)
        {
            try
            {
                if (closedBatchCacheModel != null)
                {
                    // A hit needs Equal params and an entry younger than 15 minutes. For an entry
                    // stamped 10:00, a call at 10:14 is served from memory, while a call at 10:15
                    // is not, because 15 is not under 15.
                    if (closedBatchCacheModel.CacheParams.Equals(prms) && (DateTime.Now - closedBatchCacheModel.CacheTimestamp).TotalMinutes < 15)
                    {
                        return new ServiceResult<BatchResponse>()
                        { Result = closedBatchCacheModel?.CacheModel, WasReceivedFromNetwork = true };
                    }
                    else
                    {
                        // The stale or mismatched entry is dropped before the service call, so a
                        // failed call leaves nothing cached.
                        CleanClosedCacheModel();
                    }
                }
                // Only Custom ranges go through DateHelper.ConvertToNonLocalTime. Other
                // HistoryDate values send BeginDate and EndDate unchanged, null included.
                DateTime? beginDate = (prms.HistoryDate == HistoryDate.Custom)
                                ? DateHelper.ConvertToNonLocalTime(prms.BeginDate)
                                : prms.BeginDate;

                DateTime? endDate = (prms.HistoryDate == HistoryDate.Custom)
                                    ? DateHelper.ConvertToNonLocalTime(prms.EndDate)
                                    : prms.EndDate;

                var histroryResult = await this.batchService.GetClosedBatchResultAsync(batchNumber: prms.BatchNumber, beginDate: beginDate,
                                                                                endDate: endDate, maxRecords: prms.MaxRecords, offset: prms.Offset,
                                                                                limit: prms.Limit, rowCount: prms.RowCount,Fields:prms.Fields);


                // Only a response whose own Result equals Result.SUCCESS is cached. Any other
                // response is still returned to the caller, and the next call goes to the service
                // again.
                if (histroryResult?.Result?.Result == Result.SUCCESS)
                {
                    this.closedBatchCacheModel = new CloseedBatchCacheModel() { CacheModel = histroryResult?.Result, CacheParams = prms };
                }
                return histroryResult;
            }
            catch (Exception ex)
            {
                logger.Exception(ex, nameof(CacheViewModel), nameof(GetClosedBatchModelAsync));
                return new ServiceResult<BatchResponse>() { Error = new Error() };
            }
        }

        /// <summary>
        /// Open-batch params carry no batch number or dates. The date range and record cap come
        /// from the last saved batch request, while offset, limit, row count and fields come from
        /// prms.
        /// </summary>
        public async Task<ServiceResult<OpenBatchCacheResponse>> GetOpenBatchModelAsync(OpenBathcCacheModelParams prms)
        {
            try
            {
                if (openBatchCacheModel != null)
                {
                    if (openBatchCacheModel.CacheParams.Equals(prms) && (DateTime.Now - openBatchCacheModel.CacheTimestamp).TotalMinutes < 15)
                    {
                        return new ServiceResult<OpenBatchCacheResponse>()
                        { Result = openBatchCacheModel?.CacheModel, WasReceivedFromNetwork = true };
                    }
                    else
                    {
                        CleanOpenBatchCacheModel();
                    }
                }

                // This must run before the batch query. It supplies the dates and MaxRecords, and
                // as a side effect it saves the DBA number into the last request.
                var lastHistoryRequestResult = await GetLastBatchRequestAsync(prms);
                if (lastHistoryRequestResult?.Error == null)
                {
                    DateTime? beginDate = (lastHistoryRequestResult.Result.HistoryDate == HistoryDate.Custom)
                                    ? DateHelper.ConvertToNonLocalTime(lastHistoryRequestResult.Result.BeginDate)
                                    : lastHistoryRequestResult.Result.BeginDate;

                    DateTime? endDate = (lastHistoryRequestResult.Result.HistoryDate == HistoryDate.Custom)
                                        ? DateHelper.ConvertToNonLocalTime(lastHistoryRequestResult.Result.EndDate)
                                        : lastHistoryRequestResult.Result.EndDate;


                    var histroryResult = await this.batchService.GetBatchResultAsync
                        (
                            batchNumber: null,
                            beginDate: beginDate,
                            endDate: endDate,
                            maxRecords: lastHistoryRequestResult.Result.MaxRecords,
                            offset: prms.Offset,
                            limit: prms.Limit, rowCount: prms.RowCount,
                         Fields: prms.Fields
                    );

                    // This path caches on the absence of an Error, whereas the closed-batch path
                    // caches on a SUCCESS code.
                    if (histroryResult.Error == null)
                    {
                        this.openBatchCacheModel = new OpenBatchCacheModel()
                        {
                            CacheModel = new OpenBatchCacheResponse()
                            {
                                BatchResponse = histroryResult?.Result,
                                LastHistoryRequest = lastHistoryRequestResult?.Result
                            },
                            CacheParams = prms
                        };
                    }
                    // The caller gets the batch response, the last request and any batch-call
                    // Error together, whether or not the result was cached.
                    return new ServiceResult<OpenBatchCacheResponse>()
                    {
                        Error = histroryResult?.Error,
                        Result = new OpenBatchCacheResponse()
                        {
                            LastHistoryRequest = lastHistoryRequestResult?.Result,
                            BatchResponse = histroryResult?.Result
                        }
                    };
                }
                // Reached when the last batch request came back with an Error; in that case no
                // batch call is made.
                return new ServiceResult<OpenBatchCacheResponse>() { Error = new Error() };
            }
            catch (Exception ex)
            {
                logger.Debug("GetOpenBatchModelAsync");
                logger.Exception(ex, nameof(CacheViewModel), nameof(GetOpenBatchModelAsync));
                return new ServiceResult<OpenBatchCacheResponse>() { Error = new Error() };
            }
        }

        /// <summary>
        /// Loads the last batch request and stamps it with a DBA number, saving it back before
        /// returning it. The DBA number comes from prms when given, and otherwise from the DBA
        /// dropdown's selection.
        /// </summary>
        private async Task<ServiceResult<LastHistoryRequest>> GetLastBatchRequestAsync(OpenBathcCacheModelParams prms)
        {
            try
            {
                // With an explicit DBA number, the fetched request is returned even when that
                // number does not parse as a Guid. In that case nothing is stamped or saved.
                if (prms.DBANumber.IsNotNullOrEmpty())
                {
                    var lastBatchRequestResult = await this.batchService.GetLastBatchRequestAsync();
                    if (Guid.TryParse(prms.DBANumber, out Guid result))
                    {
                        lastBatchRequestResult.Result.DbaNumber = prms.DBANumber;
                        await this.batchService.SaveLastBatchRequestAsync(lastBatchRequestResult.Result);

                    }
                    return lastBatchRequestResult;
                }
                else
                {
                    var lastBatchRequestResult =  await this.batchService.GetLastBatchRequestAsync();
                    // The dropdown path needs both a Guid-shaped selected DBA number and a SUCCESS
                    // Rcode; if either check fails, control falls through to the Error result
                    // below. For example, with no selection TryParse gets null and fails, so an
                    // Error is returned.
                    if (Guid.TryParse(this.dBADropdownViewModel.SelectedDba?.DBANumber, out Guid result) && lastBatchRequestResult?.Result?.Rcode == Result.SUCCESS)
                    {
                        lastBatchRequestResult.Result.DbaNumber = this.dBADropdownViewModel.SelectedDba?.DBANumber;
                        await this.batchService.SaveLastBatchRequestAsync(lastBatchRequestResult.Result);
                        return lastBatchRequestResult;
                    }
                }
                return new ServiceResult<LastHistoryRequest>() { Error = new Error() };

            }
            catch (Exception ex)
            {
                logger.Debug("GetLastBatchRequestAsync( ");
                logger.Exception(ex, nameof(CacheViewModel), nameof(GetLastBatchRequestAsync));
                return new ServiceResult<LastHistoryRequest>() { Error = new Error() };
            }
        }




        /// <summary>
        /// Subscribes to four events so that a DBA change, a new transaction, a customer change or
        /// a recurring-schedule change each clears all cached entries.
        /// </summary>
        public CacheViewModel(ILogger logger, DBADropdownViewModel dBADropdownViewModel,
                              ITransactionService transactionService, ICustomerService customerService,
                              IRecurringSheduleService recurringSheduleService, IBatchService batchService)
        {
            this.logger = logger;
            this.dBADropdownViewModel = dBADropdownViewModel;
            this.dBADropdownViewModel.OnDbaChanged += DBADropdownViewModel_OnDbaChanged;

            transactionService.OnTransactionCreated += TransactionService_OnTransactionCreated;
           
            this.transactionService = transactionService;

            this.customerService = customerService;
            this.customerService.OnCustomersChanged += CustomerService_OnCustomersChanged;

            this.recurringSheduleService = recurringSheduleService;
            this.recurringSheduleService.OnRecurringsChanged += RecurringSheduleService_OnRecurringsChanged;

            this.batchService = batchService;
        }

        private void RecurringSheduleService_OnRecurringsChanged()
        {
            CleanCahceModels();
        }

        private void TransactionService_OnTransactionCreated()
        {
            CleanCahceModels();
        }

        private void CustomerService_OnCustomersChanged()
        {
            CleanCahceModels();
        }

        private void DBADropdownViewModel_OnDbaChanged()
        {
            CleanCahceModels();
        }

        /// <summary>
        /// Clears every cache field, including dashboardCache, alongside the transaction-history
        /// entry that dashboard requests are served from.
        /// </summary>
        private void CleanCahceModels()
        {
            CleanClosedCacheModel();
            CleanCustomersCacheModel();
            CleanTransactionHistoryCacheModel();
            CleanRecurringScheudulesCacheModel();
            CleanOpenBatchCacheModel();
            CleanDashboardCacheModel();
        }

        /// <summary>
        /// Replace-unless-Equal setter for the customer entry, as for the batch entries.
        /// </summary>
        private CustomerCacheModel customerCacheModel
        {
            get => customerCache;
            set
            {
                if (customerCache == null || !customerCache.Equals(value))
                    customerCache = value;
            }
        }
        public CustomerCacheModelParams CustomerCacheModelParams { get; private set; }

        /// <summary>
        /// Returns the customer list keyed by the params object. On a hit, the stored entry's
        /// WasReceivedFromNetwork flag is passed through.
        /// </summary>
        public async Task<ServiceResult<CustomersResponse>> GetCustomerCacheModelAsync(CustomerCacheModelParams prms, bool loadMore = false)
        {
            try
            {
                if (customerCacheModel != null)
                {
                    if (customerCacheModel.CacheParams.Equals(prms) && (DateTime.Now - customerCacheModel.CacheTimestamp).TotalMinutes < 15)
                    {
                        return new ServiceResult<CustomersResponse>
                        {
                            Result = customerCacheModel?.CacheModel,
                            WasReceivedFromNetwork =
                            customerCacheModel.WasReceivedFromNetwork
                        };
                    }
                    else
                    {
                        CleanCustomersCacheModel();
                    }
                }

                // Only CustomerOptions from prms reaches the service.
                var customerService = await this.customerService.GetCustomersAsync(prms.CustomerOptions);

                // The response is cached only when its Messages.Result is SUCCESS.
                if (customerService.Result?.Messages?.Result == Result.SUCCESS)
                {
                    this.customerCacheModel = new CustomerCacheModel() { CacheModel = customerService?.Result, CacheParams = prms };
                }
                return customerService;
            }
            catch (Exception ex)
            {
                logger.Exception(ex, nameof(CacheViewModel), nameof(GetCustomerCacheModelAsync));
                return new ServiceResult<CustomersResponse>() { Error = new Error() };
            }
        }

        /// <summary>
        /// This constructor assigns no logger or services and subscribes to no events, so an
        /// instance built this way never has its caches cleared by data changes.
        /// </summary>
        public CacheViewModel()
        {
        }
        public void CleanCustomersCacheModel()
        {
            customerCacheModel = null;
        }

        /// <summary>
        /// Write-only guarded setter for the dashboard entry; CleanDashboardCacheModel assigns the
        /// field directly instead.
        /// </summary>
        private DashboardCacheModel dashboardCacheModel
        {
            set
            {
                if (dashboardCache == null || !dashboardCache.Equals(value))
                    dashboardCache = value;
            }
        }
        public TransactionHistoryCacheModelParams DashboardCacheModelParams { get; private set; }

        /// <summary>
        /// Dashboard data comes from the transaction-history entry. Dashboard and
        /// transaction-history calls with Equal params therefore share one cached result and one
        /// 15-minute window.
        /// </summary>
        public async Task<ServiceResult<LastHistoryRequest>> GetDashboardCacheModelAsync(TransactionHistoryCacheModelParams prms, bool loadMore = false)
        {
            return await GetTransactionCacheModelAsync(prms, loadMore);
        }

        public void CleanDashboardCacheModel()
        {
            dashboardCache = null;
        }

        /// <summary>
        /// Only nulls DashboardCacheModelParams; cached data stays in place.
        /// </summary>
        public void CleanDashboardCacheParams()
        {
            DashboardCacheModelParams = null;
        }

        private RecurringSchedulesCacheModel recurringSchedulesCacheModel
        {
            get => recurringSchedulesCache;
            set
            {
                if (recurringSchedulesCache == null || !recurringSchedulesCache.Equals(value))
                    recurringSchedulesCache = value;
            }
        }

        public RecurringSchedulesCacheModelParams RecurringSchedulesCacheModelParams { get; private set; }

        /// <summary>
        /// Returns recurring schedules for the given RecurringScheduleOptions, with the same
        /// 15-minute, SUCCESS-only caching as the customer list.
        /// </summary>
        public async Task<ServiceResult<RecurringScheduleListResponse>> GetRecurringScheduleCacheModelAsync(RecurringSchedulesCacheModelParams prms, bool loadMore = false)
        {
            try
            {
                if (recurringSchedulesCacheModel != null)
                {
                    if (recurringSchedulesCacheModel.CacheParams.Equals(prms) && (DateTime.Now - recurringSchedulesCacheModel.CacheTimestamp).TotalMinutes < 15)
                    {
                        return new ServiceResult<RecurringScheduleListResponse>
                        {
                            Result = recurringSchedulesCacheModel?.CacheModel,
                            WasReceivedFromNetwork = recurringSchedulesCacheModel.WasReceivedFromNetwork
                        };
                    }
                    else
                    {
                        CleanRecurringScheudulesCacheModel();
                    }
                }

                var scheduleService = await this.recurringSheduleService.GetRecurringScheduleAsync(prms.RecurringScheduleOptions);

                if (scheduleService?.Result?.Messages?.Result == Result.SUCCESS)
                {
                    this.recurringSchedulesCacheModel = new RecurringSchedulesCacheModel()
                    {
                        CacheModel = scheduleService?.Result,
                        CacheParams = prms
                    };
                }
                return scheduleService;

            }
            catch (Exception ex)
            {
                // The options are attached to the log entry when present; otherwise a default
                // key/value pair is passed.
                logger.Exception(ex, nameof(CacheViewModel), nameof(GetRecurringScheduleCacheModelAsync), prms.RecurringScheduleOptions != null ? new KeyValuePair<string, object>("RecurringScheduleOption", prms.RecurringScheduleOptions) : default(KeyValuePair<string, object>));
                return new ServiceResult<RecurringScheduleListResponse>() { Error = new Error() };
            }
        }


        public void CleanRecurringScheudulesCacheModel()
        {
            // Clears the field directly, bypassing the guarded setter.
            recurringSchedulesCache = null;
        }

        private TransactionHistoryCacheModel transactionHistoryCacheModel
        {
            get => transactionHistoryCache;
            set
            {
                if (transactionHistoryCache == null || !transactionHistoryCache.Equals(value))
                    transactionHistoryCache = value;
            }
        }

        public TransactionHistoryCacheModelParams TransactionHistoryCacheModelParams { get; private set; }

        /// <summary>
        /// Shared by transaction history and the dashboard. The service receives only the dates,
        /// filter, MaxRecords and fields, so HistoryDate and LastRequest are not sent to it.
        /// </summary>
        private async Task<ServiceResult<LastHistoryRequest>> GetTransactionCacheModelAsync(TransactionHistoryCacheModelParams prms, bool loadMore = false)
        {
            try
            {
                if (transactionHistoryCacheModel != null)
                {
                    if (transactionHistoryCacheModel.CacheParams.Equals(prms) && (DateTime.Now - transactionHistoryCacheModel.CacheTimestamp).TotalMinutes < 15)
                    {
                        return new ServiceResult<LastHistoryRequest>
                        {
                            Result = transactionHistoryCacheModel?.CacheModel,
                            WasReceivedFromNetwork = transactionHistoryCacheModel.WasReceivedFromNetwork
                        };
                    }
                    else
                    {
                        CleanTransactionHistoryCacheModel();
                    }
                }

                var transactionService = await this.transactionService.GetAllLastTransactions(prms.BeginDate, prms.EndDate, prms.Filter, prms.MaxRecords, prms.Fields);

                if (transactionService?.Result?.Messages?.Result == Result.SUCCESS)
                {
                    this.transactionHistoryCacheModel = new TransactionHistoryCacheModel() { CacheModel = transactionService?.Result, CacheParams = prms };
                }
                return transactionService;
            }
            catch (Exception ex)
            {
                // The transaction filter is logged with the exception so the failing query can be
                // identified.
                logger.Exception(ex, nameof(CacheViewModel), nameof(GetTransactionCacheModelAsync), new KeyValuePair<string, object>("TransactionFilter", prms.Filter));
                return new ServiceResult<LastHistoryRequest>() { Error = new Error() };
            }
        }

        public void CleanTransactionHistoryCacheModel()
        {
            // Clears the field directly, bypassing the guarded setter.
            transactionHistoryCache = null;
        }
    }
}
