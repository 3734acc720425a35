/*
 * Wraps the list, create, update and delete payment-method calls of the recurring API. Each public
 * method gets headers from GetHeaders, posts a body to its URL and turns the RestResult into a
 * ServiceResult. That result is a success carrying data, a no-internet result when the failure is
 * a connectivity failure, or an error result built by CreateServiceErrorResultWithRefNum. The
 * service holds no state between calls apart from its injected services and URL strings, so the
 * methods can be called in any order.
 */
using BelviLix.Common;
using AutoMapper;
using BelviLix.Data;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Storage;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public class PaymentMethodService : IPaymentMethodService
    {
        private readonly IHttpService httpService;
        private readonly IMapper mapper;
        private readonly IStorageService storage;
        private readonly IPrincipalService principalService;
        /// <summary>
        /// Field initializers run when the service is constructed, so each URL is
        /// RecurringApiEndpoint with a slash-prefixed operation name appended.
        /// </summary>
        private readonly string ListPaymentMethodsUrl = ApplicationSettings.RecurringApiEndpoint + "/ListPaymentMethods";
        private readonly string CreatePaymentMethodUrl = ApplicationSettings.RecurringApiEndpoint + "/CreatePaymentMethod";
        private readonly string UpdatePaymentMethodUrl = ApplicationSettings.RecurringApiEndpoint + "/UpdatePaymentMethod";
        private readonly string DeletePaymentMethodUrl = ApplicationSettings.RecurringApiEndpoint + "/DeletePaymentMethod";
        /// <summary>
        /// Every request from this service sends this value in the X-Recurring-Api-Version header.
        /// </summary>
        private readonly string ApiVersion = "2.0";


        public PaymentMethodService(IHttpService httpService, IMapper mapper, IStorageService storage, IPrincipalService principalService)
        {
            this.httpService = httpService;
            this.mapper = mapper;
            this.storage = storage;
            this.principalService = principalService;
        }

        /// <summary>
        /// Headers are rebuilt on every call, so each request uses the principal current at that
        /// moment; the principal's Key is sent as the raw Authorization value.
        /// </summary>
        private async Task<Headers[]> GetHeaders()
        {
            var principal = await principalService.GetPrincipalAsync();
            var headers = new Headers[] {
                    new Headers("Authorization", principal.Key),
                    new Headers("X-Recurring-Api-Version",ApiVersion)
                };

            return headers;
        }

        /// <summary>
        /// The options object is posted as the body of the list request. On success the raw
        /// result's Error, NextToken and Result are copied across unchanged, and its payment
        /// methods are converted to the app model.
        /// </summary>
        public async Task<ServiceResult<PaymentMethodsResponse>> GetPaymentMethodsForCustomer(PaymentMethodOptions options)
        {
            RestResult<PaymentMethodResult> response = null;
            try
            {
                var headers = await GetHeaders();
                response = await httpService.PostAsync<PaymentMethodResult>(ListPaymentMethodsUrl, null, options, headers);
                if (response.IsSuccessful)
                {
                    PaymentMethodsResponse paymentMethodsResponse = new PaymentMethodsResponse();
                    paymentMethodsResponse.Error = response.Data.Error;
                    paymentMethodsResponse.NextToken = response.Data.NextToken;
                    paymentMethodsResponse.Result = response.Data.Result;
                    // Select is lazy, so GetRESTModel runs only when the caller enumerates
                    // PaymentMethods, outside this try block.
                    paymentMethodsResponse.PaymentMethods = response.Data.PaymentMethods.Select(e => PaymentMethod.GetRESTModel(e));
                    return ServiceResult<PaymentMethodsResponse>.Success(paymentMethodsResponse);
                }
                else if (response.IsNoInternetException())
                {
                    return ServiceResult<PaymentMethodsResponse>.NoInternetConnection();
                }

                // Reached for any unsuccessful response that is not a connectivity failure; the
                // two type arguments give the raw result type and the response type the error
                // result is built for.
                return response.CreateServiceErrorResultWithRefNum<PaymentMethodResult, PaymentMethodsResponse>();
            }
            catch (Exception ex)
            {
                return response.CreateServiceErrorResultWithRefNum<PaymentMethodResult, PaymentMethodsResponse>();
            }
        }

        /// <summary>
        /// The update body comes from PaymentMethod.SetPaymentMethodForUpdate rather than the
        /// mapper, and the create-response type is reused for the result.
        /// </summary>
        public async Task<ServiceResult<CreatePaymentMethodResponse>> UpdatePaymentMethod(PaymentMethod paymentMethod, bool setAsDefault)
        {
            RestResult<CreatePaymentMethodResponse> response = null;
            try
            {
                var headers = await GetHeaders();

                var paymentMethodDto = PaymentMethod.SetPaymentMethodForUpdate(paymentMethod);

                // Assigned after the conversion, so the caller's flag replaces any SetAsDefault
                // value the conversion produced.
                paymentMethodDto.SetAsDefault = setAsDefault;

                response = await httpService.PostAsync<CreatePaymentMethodResponse>(UpdatePaymentMethodUrl, null, paymentMethodDto, headers);
                if (response.IsSuccessful)
                {
                    return ServiceResult<CreatePaymentMethodResponse>.Success(response.Data);
                }
                else if (response.IsNoInternetException())
                {
                    return ServiceResult<CreatePaymentMethodResponse>.NoInternetConnection();
                }

                return response.CreateServiceErrorResultWithRefNum<CreatePaymentMethodResponse>();
            }
            catch (Exception ex)
            {
                return response.CreateServiceErrorResultWithRefNum<CreatePaymentMethodResponse>();
            }
        }

        /// <summary>
        /// Only the id is sent in an otherwise empty PaymentMethodDto. A successful HTTP status is
        /// not enough to succeed: the body's Result must also equal "S".
        /// </summary>
        public async Task<ServiceResult> DeletePaymentMethod(string paymentMethodId)
        {
            RestResult<BaseResponse> response = null;
            try
            {
                var headers = await GetHeaders();
                var paymentMethodDto = new PaymentMethodDto() { PaymentMethodId = paymentMethodId };
                response = await httpService.PostAsync<BaseResponse>(DeletePaymentMethodUrl, null, paymentMethodDto, headers);

                if (response.IsSuccessful)
                {
                    if (response.Data.Result == "S")
                    {
                        return ServiceResult.Success();
                    }
                    else
                    {
                        // When the server answers but Result is not "S", the body's Error value
                        // becomes the error passed on.
                        return response.CreateServiceErrorResultWithRefNum<BaseResponse>(response?.Data?.Error);
                    }
                }
                else if (response.IsNoInternetException())
                {
                    return ServiceResult.NoInternetConnection();
                }

                // For other transport failures the exception's message is used when it is
                // non-empty; otherwise a fixed fallback text is used.
                var message = !string.IsNullOrEmpty(response.Exception.Message) ? response.Exception.Message : "Please contact support team!";
                return response.CreateServiceErrorResultWithRefNum<BaseResponse>(message);
            }
            catch (Exception ex)
            {
                // Any exception thrown in this method yields the same fixed generic message, not
                // the exception text.
                return response.CreateServiceErrorResultWithRefNum<BaseResponse>("An error occurred. Please contact customer support");
            }
        }

        /// <summary>
        /// The model is mapped to PaymentMethodDto with AutoMapper, then the customer id and
        /// default flag are set on the body before it is posted.
        /// </summary>
        public async Task<ServiceResult<CreatePaymentMethodResponse>> CreatePaymentMethod(PaymentMethod paymentMethod, string customerId, bool setAsDefault)
        {
            RestResult<CreatePaymentMethodResponse> response = null;
            try
            {
                var headers = await GetHeaders();

                var paymentMethodDto = mapper.Map<PaymentMethodDto>(paymentMethod);
                paymentMethodDto.CustomerId = customerId;
                paymentMethodDto.SetAsDefault = setAsDefault;
                // Cleared after mapping, so no CardType value copied by the mapper is ever sent
                // when creating.
                paymentMethodDto.CardType = null;

                response = await httpService.PostAsync<CreatePaymentMethodResponse>(CreatePaymentMethodUrl, null, paymentMethodDto, headers);
                // Success depends only on the HTTP outcome here; unlike delete, the body's Result
                // is not checked.
                if (response.IsSuccessful)
                {
                  return ServiceResult<CreatePaymentMethodResponse>.Success(response.Data);
                }
                else if (response.IsNoInternetException())
                {
                    return ServiceResult<CreatePaymentMethodResponse>.NoInternetConnection();
                }

                return response.CreateServiceErrorResultWithRefNum<CreatePaymentMethodResponse>();
            }
            catch (Exception ex)
            {
                return response.CreateServiceErrorResultWithRefNum<CreatePaymentMethodResponse>();
            }
        }

    }
}
