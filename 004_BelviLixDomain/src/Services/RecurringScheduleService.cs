/*
 * Wraps a remote recurring-payment schedule API. Each public method first builds authorization and
 * version headers, then posts a DTO to one endpoint URL, then turns the HTTP result into a
 * ServiceResult. Most methods count a call as succeeded only when the transport succeeds and the
 * reply's Result code is "S"; the list call needs only transport success. Lost connectivity
 * becomes a NoInternetConnection result. Other failures go to CreateServiceErrorResultWithRefNum
 * with a message taken from the response Error, from the exception, or from a fixed fallback.
 * Calls share no state beyond the injected services and the URL strings fixed per instance.
 */
using AutoMapper;
using BelviLix.Data;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Storage;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;


namespace BelviLix.Domain.Services
{
    public class RecurringScheduleService : IRecurringSheduleService
    {
        /// <summary>
        /// Sent on every request as the X-Recurring-Api-Version header by GetHeaders.
        /// </summary>
        private readonly string ApiVersion = "2.0";

        /// <summary>
        /// These URLs are field initializers, so each is built from
        /// ApplicationSettings.RecurringApiEndpoint when an instance is constructed; a later change
        /// to that setting affects only instances created afterwards.
        /// </summary>
        private readonly string CreateRecurringScheduleUrl = $"{ApplicationSettings.RecurringApiEndpoint}/CreateSchedule";
        private readonly string ListScedulesUrl = $"{ApplicationSettings.RecurringApiEndpoint}/ListSchedules";
        private readonly string UpdateSchedulesUrl = $"{ApplicationSettings.RecurringApiEndpoint}/UpdateSchedule";
        private readonly string DeleteScheduleUrl = $"{ApplicationSettings.RecurringApiEndpoint}/DeleteSchedule";
        private readonly string EnableScheduleUrl = $"{ApplicationSettings.RecurringApiEndpoint}/EnableSchedule";
        private readonly string DisableScheduleUrl = $"{ApplicationSettings.RecurringApiEndpoint}/DisableSchedule";
        private readonly string GetUpcomingPaymentDatesUrl = $"{ApplicationSettings.RecurringApiEndpoint}/GetUpcomingPaymentDates";

        private readonly IHttpService httpService;
        private readonly IMapper mapper;
        private readonly IStorageService storageService;
        private readonly IPrincipalService principalService;

        /// <summary>
        /// Expression-bodied, so every read returns a fresh RecurringScheduleFilter and any state
        /// set on one read is not kept for the next.
        /// </summary>
        public IRecurringScheduleFilter recurringScheduleFilter => new RecurringScheduleFilter();

        public RecurringScheduleService(
            IHttpService httpService,
            IMapper mapper,
            IStorageService storageService,
            IPrincipalService principalService)
        {
            this.httpService = httpService;
            this.mapper = mapper;
            this.storageService = storageService;
            this.principalService = principalService;
        }

        /// <summary>
        /// Looks up a customer through the GetCustomer endpoint and returns its email. It returns
        /// null when the call fails or the response carries no data, and reports transport errors
        /// in no other way.
        /// </summary>
        public async Task<string> GetEmail(string customerId)
        {
            var headers = await GetHeaders();
            var result = await httpService.PostAsync<CustomerResponeDto>($"{ApplicationSettings.RecurringApiEndpoint}/GetCustomer", null, new CustomerDto { CustomerId = customerId }, headers);
            return result.IsSuccessful ? result.Data?.Email : null;
        }

        /// <summary>
        /// Fetches the principal on every call so the Authorization header carries its current Key;
        /// every request method awaits this before posting.
        /// </summary>
        private async Task<Headers[]> GetHeaders()
        {
            var principalModel = await principalService.GetPrincipalAsync();
            var headers = new Headers[]
            {
                new Headers("Authorization", principalModel.Key),
                new Headers("X-Recurring-Api-Version", ApiVersion)
            };

            return headers;
        }

        /// <summary>
        /// Posts the caller's options as the request body and copies RefNum, Result, Error and
        /// NextToken into the response, so the caller can page with NextToken and inspect Result
        /// itself.
        /// </summary>
        public async Task<ServiceResult<RecurringScheduleListResponse>> GetRecurringScheduleListAsync(RecurringScheduleOptions options)
        {
            var headers = await GetHeaders();

            var response =
                await httpService
                .PostAsync<RecurringScheduleListResult>(
                    ListScedulesUrl,
                    null,
                    options,
                    headers);

            if (response.IsSuccessful)
            {
                var recurringScheduleResponse = new RecurringScheduleListResponse()
                {
                    RefNum = response.Data.RefNum,
                    Result = response.Data.Result,
                    Error = response.Data.Error,
                    NextToken = response.Data.NextToken
                };

                var schedules = new List<RecurringSchedule>();
                // Each schedule DTO is converted through RecurringSchedule.MapFromDto in the
                // server's order; an empty Schedules array yields an empty list.
                foreach (var scheduleDto in response.Data.Schedules)
                {
                    schedules.Add(RecurringSchedule.MapFromDto(scheduleDto));
                }

                recurringScheduleResponse.Schedules = schedules;

                return ServiceResult<RecurringScheduleListResponse>.Success(recurringScheduleResponse);
            }

            // Lost connectivity gets a dedicated message, and every other transport failure falls
            // through to the generic support message below.
            if (response.IsNoInternetException())
            {
                return ServiceResult<RecurringScheduleListResponse>
                    .NoInternetConnection("An Internet connection is required to view Recurring Schedules");
            }

            return response
                .CreateServiceErrorResultWithRefNum<RecurringScheduleListResult, RecurringScheduleListResponse>(
                    "An error occurred. Please contact customer support");
        }

        /// <summary>
        /// Sends a DTO that holds only the schedule id. A transport success with any Result other
        /// than "S" drops through to the error path below.
        /// </summary>
        public async Task<ServiceResult> DeleteRecurringScheduleAsync(string recurringScheduleId)
        {
            var headers = await GetHeaders();
            var recurringScheduleDto = new RecurringScheduleDto();

            recurringScheduleDto.ScheduleId = recurringScheduleId;

            var response =
                await httpService
                .PostAsync<BaseResponse>(
                    DeleteScheduleUrl,
                    null,
                    recurringScheduleDto,
                    headers);

            if (response.IsSuccessful)
            {
                if (response.Data.Result == "S")
                {
                    return ServiceResult.Success();
                }
            }
            else
            {
                if (response.IsNoInternetException())
                {
                    return ServiceResult.NoInternetConnection();
                }
            }

            // For example, a delivered reply whose Result is not "S" and that carries no exception
            // message yields the fixed "Recurring deleting failed!" text.
            var errorMessage =
                !string.IsNullOrEmpty(response?.Exception?.Message) ?
                response.Exception.Message : "Recurring deleting failed!";

            return response.CreateServiceErrorResultWithRefNum(errorMessage);
        }

        /// <summary>
        /// Maps the domain schedule with RecurringSchedule.MapToDto and returns the server's create
        /// response itself as the success payload.
        /// </summary>
        public async Task<ServiceResult<RecurringScheduleCreateResponse>> CreateRecurringSchedule(RecurringSchedule recurringSchedule)
        {
            var headers = await GetHeaders();
            var recurringScheduleDto = RecurringSchedule.MapToDto(recurringSchedule);

            var response =
                await httpService
                .PostAsync<RecurringScheduleCreateResponse>(
                    CreateRecurringScheduleUrl,
                    null,
                    recurringScheduleDto,
                    headers);

            if (response.IsSuccessful)
            {
                if (response.Data.Result == "S")
                {
                    return ServiceResult<RecurringScheduleCreateResponse>.Success(response.Data);
                }
            }
            else
            {
                if (response.IsNoInternetException())
                {
                    return ServiceResult<RecurringScheduleCreateResponse>.NoInternetConnection();
                }
            }

            // Unlike delete, this message comes from the server's Error field, so a rejected
            // create shows the server's own text whenever that text is non-empty.
            var errorMessage =
                !string.IsNullOrEmpty(response?.Data?.Error) ?
                response.Data.Error : "An error occurred. Please contact customer support";

            return response.CreateServiceErrorResultWithRefNum(errorMessage);
        }

        /// <summary>
        /// Uses the same request shape as create, but a delivered reply with a Result other than
        /// "S" returns at once with no custom message. The exception-based message below therefore
        /// applies only to transport failures other than lost connectivity.
        /// </summary>
        public async Task<ServiceResult> UpdateRecurringScheduleAsync(RecurringSchedule recurringSchedule)
        {
            var headers = await GetHeaders();
            var recurringScheduleDto = RecurringSchedule.MapToDto(recurringSchedule);

            var response =
                await httpService
                .PostAsync<BaseResponse>(
                    UpdateSchedulesUrl,
                    null,
                    recurringScheduleDto,
                    headers);

            if (response.IsSuccessful)
            {
                if (response.Data.Result == "S")
                {
                    return ServiceResult.Success();
                }
                else
                {
                    return response.CreateServiceErrorResultWithRefNum();
                }
            }
            else
            {
                if (response.IsNoInternetException())
                {
                    return ServiceResult.NoInternetConnection();
                }
            }

            var errorMessage =
                !string.IsNullOrEmpty(response?.Exception?.Message) ?
                response.Exception.Message : "Recurring update failed!";

            return response.CreateServiceErrorResultWithRefNum(errorMessage);
        }

        /// <summary>
        /// A delivered reply with a Result other than "S" becomes a Failure that still carries the
        /// response and its Error, so the caller can read RefNum and the server text.
        /// </summary>
        public async Task<ServiceResult<BaseResponse>> EnableRecurringScheduleAsync(string recurringScheduleId)
        {
            var headers = await GetHeaders();
            var recurringScheduleDto = new RecurringScheduleDto();

            recurringScheduleDto.ScheduleId = recurringScheduleId;

            var response =
                await httpService
                .PostAsync<BaseResponse>(
                    EnableScheduleUrl,
                    null,
                    recurringScheduleDto,
                    headers);

            if (response.IsSuccessful)
            {
                if (response.Data.Result == "S")
                {
                    return ServiceResult<BaseResponse>.Success(response.Data);
                }
                else
                {
                    return ServiceResult<BaseResponse>.Failure(response.Data, response.Data.Error);
                }
            }
            else
            {
                if (response.IsNoInternetException())
                {
                    return ServiceResult<BaseResponse>.NoInternetConnection();
                }
            }

            // Reached only on a transport failure other than lost connectivity; the message comes
            // from any returned Error, otherwise from the fixed fallback.
            var errorMessage =
                !string.IsNullOrEmpty(response?.Data?.Error) ?
                response.Data.Error : "Schedule enabling failed!";

            return response.CreateServiceErrorResultWithRefNum(errorMessage);
        }

        /// <summary>
        /// Mirrors EnableRecurringScheduleAsync, except that the fallback message for transport
        /// failures comes from the exception rather than from the response Error field.
        /// </summary>
        public async Task<ServiceResult<BaseResponse>> DisableRecurringScheduleAsync(string recurringScheduleId)
        {
            var headers = await GetHeaders();
            var recurringScheduleDto = new RecurringScheduleDto();

            recurringScheduleDto.ScheduleId = recurringScheduleId;

            var response =
                await httpService
                .PostAsync<BaseResponse>(
                    DisableScheduleUrl,
                    null,
                    recurringScheduleDto,
                    headers);

            if (response.IsSuccessful)
            {
                if (response.Data.Result == "S")
                {
                    return ServiceResult<BaseResponse>.Success(response.Data);
                }
                else
                {
                    return ServiceResult<BaseResponse>.Failure(response.Data, response.Data.Error);
                }
            }
            else
            {
                if (response.IsNoInternetException())
                {
                    return ServiceResult<BaseResponse>.NoInternetConnection();
                }
            }

            var errorMessage =
                !string.IsNullOrEmpty(response?.Exception?.Message) ?
                response.Exception.Message : "Schedule disabling failed";

            return response.CreateServiceErrorResultWithRefNum(errorMessage);
        }

        public async Task<ServiceResult<UpcomingPaymentDatesResponse>> GetUpcomingPaymentDatesAsync(RecurringSchedule recurringSchedule)
        {
            var headers = await GetHeaders();
            // Asks for 13 upcoming dates of the given schedule and sends its calendar culture as
            // text; the same culture is used below to parse the returned date strings.
            var upcomingPaymentDateDto = new RecurringScheduleUpcomingPaymentDateDto()
            {
                ScheduleId = recurringSchedule.ScheduleId,
                CalendarCulture = recurringSchedule.CalendarCulture.ToString(),
                NumberOfPayments = 13
            };

            var response =
                await httpService
                .PostAsync<UpcomingPaymentDatesResult>(
                    GetUpcomingPaymentDatesUrl,
                    null,
                    upcomingPaymentDateDto,
                    headers);

            if (response.IsSuccessful)
            {
                if (response.Data.Result == "S")
                {
                    var responseSucceededResult = new UpcomingPaymentDatesResponse()
                    {
                        Error = response.Data.Error,
                        RefNum = response.Data.RefNum,
                        Result = response.Data.Result
                    };

                    var upcomingPaymentDates = new List<DateTime>();
                    foreach (var upcomingPaymentDate in response.Data.UpcomingPaymentDates)
                    {
                        // Each date string is tried against the three patterns with the schedule's
                        // calendar culture. Strings that fit none are skipped without error, so
                        // the list can hold fewer than 13 entries.
                        if (CalendarExtension.TryParse(
                            upcomingPaymentDate,
                            new string[] 
                            {
                                "yyyy-MM-dd",
                                "yyyy-M-dd",
                                "yyyy-M-d"
                            },
                            recurringSchedule.CalendarCulture, out var paymentDate))
                        {
                            upcomingPaymentDates.Add(paymentDate);
                        }
                    }
                    responseSucceededResult.UpcomingPaymentDates = upcomingPaymentDates;

                    return ServiceResult<UpcomingPaymentDatesResponse>
                        .Success(responseSucceededResult);
                }
                else
                {
                    // A delivered reply with a Result other than "S" is reported with the server's
                    // Error text, or with the support fallback when that text is empty.
                    var errorMessage =
                        !string.IsNullOrEmpty(response?.Data?.Error) ?
                        response.Data.Error : "An error occurred. Please contact customer support";

                    return response.CreateServiceErrorResultWithRefNum<UpcomingPaymentDatesResult, UpcomingPaymentDatesResponse>(errorMessage);
                }
            }
            else
            {
                if (response.IsNoInternetException())
                {
                    return ServiceResult<UpcomingPaymentDatesResponse>.NoInternetConnection();
                }
            }

            // Transport failures other than lost connectivity end here with no custom message.
            return response.CreateServiceErrorResultWithRefNum<UpcomingPaymentDatesResult, UpcomingPaymentDatesResponse>();
        }
    }
}
