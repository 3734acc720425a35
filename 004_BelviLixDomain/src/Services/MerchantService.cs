/*
 * Reads and updates the merchant's recurring-API profile by POSTing to two endpoints under
 * ApplicationSettings.RecurringApiEndpoint. Each call first builds request headers from the
 * principal fetched through the principal service. It then turns the HTTP response into a
 * ServiceResult: success only when the call succeeded and the body's Result is "S"; a dedicated
 * result for a missing internet connection; an error carrying a reference number otherwise; and a
 * generic failure for any thrown exception.
 */
using BelviLix.Data;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using System;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public class MerchantService : IMerchantService
    {
        private readonly IHttpService httpService;
        private readonly IPrincipalService principalService;
        /// <summary>
        /// Built once per instance, so the endpoint setting is read when the service is
        /// constructed.
        /// </summary>
        private readonly string DescribeMerchantUrl = $"{ApplicationSettings.RecurringApiEndpoint}/DescribeMerchant";
        private readonly string UpdateMerchantUrl = $"{ApplicationSettings.RecurringApiEndpoint}/UpdateMerchant";
        private readonly string RecurringApiVersion = "2.0";
        public MerchantService(IHttpService httpService, IPrincipalService principalService)
        {
            this.httpService = httpService;
            this.principalService = principalService;
        }

        /// <summary>
        /// Fetches the principal anew on each request, so a key change made through the principal
        /// service is used by the next call.
        /// </summary>
        private async Task<Headers[]> GetHeaders()
        {
            var principal = await principalService.GetPrincipalAsync();            
            return new[]
            {
                new Headers("Authorization", principal.Key),
                new Headers("X-Recurring-Api-Version", RecurringApiVersion),
                new Headers("origin", ApplicationSettings.SoftwareName),
                new Headers("referer", ApplicationSettings.SoftwareName)
            };
        }

        public async Task<ServiceResult<DescribeMerchant>> LoadDescribeMerchant()
        {
            try
            {
                var headers = await GetHeaders();
                var options = new BaseMerchantRequestDto();
                var response = await httpService.PostAsync<DescribeMerchant>(DescribeMerchantUrl, null, options, headers);
                if (response.IsSuccessful)
                {
                    // A successful call can still carry a business failure: any Result other than
                    // "S" is returned as an error with its reference number.
                    if (response.Data.Result == "S")
                    {
                        return ServiceResult<DescribeMerchant>.Success(response.Data);
                    }
                    return response.CreateServiceErrorResultWithRefNum<DescribeMerchant>();
                }
                else if (response.IsNoInternetException())
                {
                    return ServiceResult<DescribeMerchant>.NoInternetConnection();
                }
                else
                {
                    return response.CreateServiceErrorResultWithRefNum<DescribeMerchant>();
                }
            }
            catch (Exception)
            {
                return ServiceResult<DescribeMerchant>.GenericMessageFailure();
            }
        }

        public async Task<ServiceResult> UpdateMerchant(DescribeMerchant merchant)
        {
            try
            {
                var headers = await GetHeaders();
                var options = DescribeMerchant.ToDto(merchant);
                // A revision of 0 is posted as 1. For example, a merchant whose DTO has Revision 0
                // is sent with Revision 1, while any other value is sent unchanged.
                if(options.Revision == 0)
                {
                    options.Revision = 1;
                }

                var response = await httpService.PostAsync<BaseResponse>(UpdateMerchantUrl, null, options, headers);
                if (response.IsSuccessful)
                {
                    if (response.Data.Result == "S")
                    {
                        return ServiceResult.Success();
                    }
                    // A revision mismatch gets a message saying fresh data is coming, but this
                    // method does not reload; the caller has to call LoadDescribeMerchant. A null
                    // Error makes Equals throw, which ends in the generic failure.
                    if (response.Data.Error.Equals("Invalid: Revision"))
                    {
                        return response.CreateServiceErrorResultWithRefNum<BaseResponse>("The data you were trying to update is not up to date. Fetching latest data...");
                    }
                    return response.CreateServiceErrorResultWithRefNum();
                }
                else if (response.IsNoInternetException())
                {
                    return ServiceResult.Failure(ServiceError.NoInternetConnectionMessage());
                }
                else
                {
                    return response.CreateServiceErrorResultWithRefNum();
                }
            }
            catch (Exception)
            {
                return ServiceResult.GenericMessageFailure();
            }
        }                
    }
}
