/*
 * Fetches closed batches for the selected principal and turns the reply into a service result.
 * GetBetches builds request options in ApplyFilter from the principal key and the filter.
 * FilterBatchRequest then sends them through ExecuteBatchRequest, which blocks until the POST
 * completes. The URL-decoded reply is parsed into a BatchResponseDto. GetBetches finally maps
 * success to BatchResponse, and failures to a no-internet or reference-numbered error result.
 */
using BelviLix.Common;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Storage;
using BelviLix.Data;
using BelviLix.Domain.Factory;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using AutoMapper;
using System.Net;
using System.Web;

namespace BelviLix.Domain
{
    public class BatchService : BaseService, IBatchService
    {
        private readonly IPlainTextHttpService httpService;
        private readonly IMapper mapper;
        private readonly IStorageService storageService;
        private readonly IPrincipalService principalService;
        private readonly IOptionsFactory optionsFactory;

        /// <summary>
        /// Built once per instance by appending "report" directly to
        /// ApplicationSettings.ApiEndpoint, with no separator added.
        /// </summary>
        public readonly string ReportEndpoint = $"{ApplicationSettings.ApiEndpoint}report";

        public BatchService(ILogger logger, IPlainTextHttpService httpService, IMapper mapper,
            IStorageService storageService,
            IPrincipalService principalService, IOptionsFactory optionsFactory) : base(logger)
        {
            this.httpService = httpService;
            this.mapper = mapper;
            this.storageService = storageService;
            this.principalService = principalService;
            this.optionsFactory = optionsFactory;
        }

        /// <summary>
        /// Waits synchronously on the async POST run through Task.Run. Any exception is logged and
        /// swallowed, so callers receive null rather than a thrown error.
        /// </summary>
        private RestResult<string> ExecuteBatchRequest(BatchOptions options)
        {
            RestResult<string> response = null;
            try
            {
                response = Task.Run(async () =>
                {
                    return await httpService.PostAsync<string>(ReportEndpoint, "", options);
                }).ConfigureAwait(false).GetAwaiter().GetResult();
                // The response is serialized with SecureDataExtesnion's settings before logging,
                // not with default settings.
                LogMessage($"Report RESPONSE is: {JsonConvert.SerializeObject(response, SecureDataExtesnion.SecureDataJsonSerializerSettings)}", nameof(ExecuteBatchRequest));
            }
            catch (Exception ex)
            {
                LogMessage("Async background called synchrounously resulted in exception", nameof(ExecuteBatchRequest));
                LogError(ex, nameof(ExecuteBatchRequest));
            }


            LogMessage($"Parsing results", nameof(ExecuteBatchRequest));
            return response;
        }

        private async Task<RestResult<BatchResponseDto>> FilterBatchRequest(BatchOptions options)
        {
            RestResult<string> response = this.ExecuteBatchRequest(options);

            // A no-internet failure returns early with the original exception, before any decoding
            // or parsing.
            if (response.IsNoInternetException())
            {
                return RestResult<BatchResponseDto>.Failure(response.Exception);
            }

            // The reply body arrives URL-encoded as a single line, so it is decoded before
            // OneLineHttpResponseParser reads it.
            var encodeData = HttpUtility.UrlDecode(response?.Data);

            return OneLineHttpResponseParser.Parse<BatchResponseDto>(encodeData);
        }

        /// <summary>
        /// Awaits the selected principal, then passes its Key with the filter's dates and batch to
        /// CreateClosedBatchOptions.
        /// </summary>
        private async Task<BatchOptions> ApplyFilter(BatchFilter filter)
        {
            var principal = await principalService.GetSelectedPrincipalAsync();
            var beginDate = filter.BeginDate;
            var endDate = filter.EndDate;
            return optionsFactory.CreateClosedBatchOptions(principal.Key, beginDate, endDate, filter.Batch);
        }
        public async Task<ServiceResult<BatchResponse>> GetBetches(BatchFilter filter)
        {
            var opts = await ApplyFilter(filter);
            var restResult = await this.FilterBatchRequest(opts);
            if (restResult.IsSuccessful)
            {
                var batchResp = BatchResponse.MapREST(restResult.Data);
                return ServiceResult<BatchResponse>.Success(batchResp);
            }

            // Checked only after success fails, so a no-internet failure gets its own message
            // instead of the generic error path.
            if (restResult.IsNoInternetException())
            {
                return ServiceResult<BatchResponse>.NoInternetConnection("An Internet connection is required for view Batches");
            }

            // The parsed xError is URL-decoded again. If the result, its Data or xError is null,
            // the fallback text is used.
            var msg = WebUtility.UrlDecode(restResult?.Data?.xError ?? "Unknown error occurred.");
            return restResult.CreateServiceErrorResultWithRefNum<BatchResponseDto, BatchResponse>(msg);
        }
    }
}
