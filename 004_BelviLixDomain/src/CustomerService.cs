/*
 * Manages customer records through a remote recurring API and turns each HTTP outcome into a
 * ServiceResult: success, no-internet, or an error carrying the reference number. Every call first
 * builds headers from the current principal's key and the API version, then posts a DTO to one
 * fixed endpoint. AutoMapper converts between domain models and DTOs in both directions. Deleting
 * a customer is a chain of steps: the customer's recurring schedules are listed, the active ones
 * are disabled one at a time, and only then is the delete request sent.
 */
using BelviLix.Common;
using AutoMapper;
using BelviLix.Data;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
	public class CustomerService : ICustomerService
	{
		/// <summary>
		/// Endpoint URLs are built once per instance from the configured base, and every request to
		/// them is a POST.
		/// </summary>
		private readonly string ListCustomers = ApplicationSettings.RecurringApiEndpoint + "/ListCustomers";
		private readonly string UpdateCustomerUrl = ApplicationSettings.RecurringApiEndpoint + "/UpdateCustomer";
		private readonly string GetCustomer = ApplicationSettings.RecurringApiEndpoint + "/GetCustomer";
		private readonly string DeleteCustomer = ApplicationSettings.RecurringApiEndpoint + "/DeleteCustomer";
		private readonly string CreateCustomerUrl = ApplicationSettings.RecurringApiEndpoint + "/CreateCustomer";
		/// <summary>
		/// Sent with every request as the X-Recurring-Api-Version header by GetHeaders.
		/// </summary>
		private readonly string ApiVersion = "2.0";

		private readonly IHttpService httpService;
		private readonly IMapper mapper;
		private readonly IStorageService storage;
		private readonly IPrincipalService principalService;
		private readonly IRecurringSheduleService recurringSheduleService;

		public CustomerService(IHttpService httpService, IMapper mapper, IStorageService storage, IPrincipalService principalService, IRecurringSheduleService recurringSheduleService)
		{
			this.httpService = httpService;
			this.mapper = mapper;
			this.storage = storage;
			this.principalService = principalService;
			this.recurringSheduleService = recurringSheduleService;
		}

		/// <summary>
		/// Each access returns a new filter, so callers never share filter state.
		/// </summary>
		public ICustomerFilter CustomerFilter => new CustomerFilter();

		/// <summary>
		/// Schedules are disabled before the delete is sent. A null schedule result falls through
		/// to the delete, as does an empty or missing schedule list. A non-null result without Data
		/// is returned as is, and a failed disable stops before the customer is deleted.
		/// </summary>
		public async Task<ServiceResult> DeleteCustomerAsync(string customerId)
		{
			var schedulesList = await GetRecurringScheduleForCustomer(customerId);
			if (schedulesList != null && schedulesList.Data == null)
			{
				return schedulesList;
			}

			var disableResult = await DisableActiveRecurringSchedules(schedulesList?.Data?.Schedules);
			if (!disableResult.IsSuccess)
			{
				return disableResult;
			}

			return await InternalDeleteCustomerAsync(customerId);
		}

		private async Task<ServiceResult> InternalDeleteCustomerAsync(string customerId)
		{
			var headers = await GetHeaders();

			var dto = new CustomerDto
			{
				CustomerId = customerId
			};
			var response = await httpService.PostAsync<BaseResponse>(DeleteCustomer, null, dto, headers);
			if (response.IsSuccessful)
			{
				// Only a Result of "S" counts as success; any other value becomes an error holding
				// the server's Error text, or a default message when that text is empty.
				if (response.Data.Result == "S")
				{
					return ServiceResult.Success();
				}

				var message = !string.IsNullOrEmpty(response.Data?.Error) ? response.Data.Error : "Customer deleting failed!";
				return response.CreateServiceErrorResultWithRefNum(message);
			}

			if (response.IsNoInternetException())
			{
				return ServiceResult<CustomerResponse>.NoInternetConnection();
			}

			return response.CreateServiceErrorResultWithRefNum();
		}

		/// <summary>
		/// Selects schedules by customer id and returns the schedule service's result unchanged, so
		/// DeleteCustomerAsync decides how to treat a failure.
		/// </summary>
		private async Task<ServiceResult<RecurringScheduleListResponse>> GetRecurringScheduleForCustomer(string customerId)
		{
			var recurringScheduleFilter = new RecurringScheduleFilter()
			{
				CustomerId = customerId
			};
			var recuringScheduleListOptions = new RecurringScheduleOptions(10)
			{
				Filters = recurringScheduleFilter,
				PageSize = null,
			};

			return await recurringSheduleService.GetRecurringScheduleListAsync(recuringScheduleListOptions);
		}

		/// <summary>
		/// Active schedules are disabled in sequence, and the first failure is returned. For
		/// example, with A active, B inactive and C active, A and C are disabled and B is skipped;
		/// if A fails, C is never attempted. A null list, or a list with no active schedules, gives
		/// success.
		/// </summary>
		private async Task<ServiceResult> DisableActiveRecurringSchedules(IEnumerable<RecurringSchedule> schedules)
		{
			// This query is lazy, so Any and the foreach each enumerate it again.
			var activeSchedules = schedules?.Where(e => e.IsActive);
			if (activeSchedules != null && activeSchedules.Any())
			{
				foreach (var schedule in activeSchedules)
				{
					var disableResponse = await recurringSheduleService.DisableRecurringScheduleAsync(schedule.ScheduleId);
					if (!disableResponse.IsSuccess)
					{
						return disableResponse;
					}
				}
			}
			return ServiceResult.Success();
		}

		public async Task<ServiceResult<CustomersResponse>> GetCustomersAsync(CustomerOptions options)
		{
			var headers = await GetHeaders();
			var response = await httpService.PostAsync<CustomerResult>(ListCustomers, null, options, headers);
			if (response.IsSuccessful)
			{
				// The status fields and paging token are copied verbatim, and the customer DTOs
				// are mapped to domain Customers. Result is not checked here, so a server error
				// string reaches the caller only through Error.
				var customersResponse = new CustomersResponse();
				customersResponse.RefNum = response.Data.RefNum;
				customersResponse.Error = response.Data.Error;
				customersResponse.NextToken = response.Data.NextToken;
				customersResponse.Result = response.Data.Result;
				customersResponse.Customers = mapper.Map<List<Customer>>(response.Data.Customers);
				return ServiceResult<CustomersResponse>.Success(customersResponse);
			}

			if (response.IsNoInternetException())
			{
				return ServiceResult<CustomersResponse>.NoInternetConnection("An Internet connection is required to view Customers");
			}

			return response.CreateServiceErrorResultWithRefNum<CustomerResult, CustomersResponse>();
		}

		/// <summary>
		/// The principal is fetched on every call, so each request carries the current key as its
		/// Authorization value.
		/// </summary>
		private async Task<Headers[]> GetHeaders()
		{
			var principal = await principalService.GetPrincipalAsync();

			Headers[] headers = new Headers[]{
				new Headers("Authorization", principal.Key),
				new Headers("X-Recurring-Api-Version", ApiVersion)
			};

			return headers;
		}

		public async Task<ServiceResult> UpdateCustomerAsync(Customer customer)
		{
			// Declared outside the try so that the catch can build its error result from whatever
			// response was received.
			RestResult<BaseResponse> response = null;
			try
			{
				var headers = await GetHeaders();
				var customerForUpadte = mapper.Map<CustomerDto>(customer);
				response = await httpService.PostAsync<BaseResponse>(UpdateCustomerUrl, null, customerForUpadte, headers);
				if (response.IsSuccessful)
				{
					// Any Result other than "S" produces an error result with the reference
					// number.
					if (response.Data.Result == "S")
					{
						return ServiceResult.Success();
					}

					return response.CreateServiceErrorResultWithRefNum();
				}

				if (response.IsNoInternetException())
				{
					return ServiceResult.NoInternetConnection();
				}

				return response.CreateServiceErrorResultWithRefNum(response.Exception.Message);
			}
			catch (Exception)
			{
				return response.CreateServiceErrorResultWithRefNum("Failed to update customer");
			}
		}

		/// <summary>
		/// Gives null when the lookup fails, since Data is then absent, and also when the customer
		/// has no email.
		/// </summary>
		public async Task<string> GetEmail(string customerId) => (await GetCustomerAsync(customerId)).Data?.Email;

		public async Task<ServiceResult<CustomerResponse>> GetCustomerAsync(string customerId)
		{
			var headers = await GetHeaders();
			var dto = new CustomerDto()
			{
				CustomerId = customerId
			};
			var result = await httpService.PostAsync<CustomerResponeDto>(GetCustomer, null, dto, headers);

			if (result.IsSuccessful)
			{
				CustomerResponse response = mapper.Map<CustomerResponse>(result.Data);

				return ServiceResult<CustomerResponse>.Success(response);
			}

			if (result.IsNoInternetException())
			{
				return ServiceResult<CustomerResponse>.NoInternetConnection();
			}

			return result.CreateServiceErrorResultWithRefNum<CustomerResponeDto, CustomerResponse>();
		}

		/// <summary>
		/// Unlike the update path, a successful HTTP response is returned as success without
		/// checking Result.
		/// </summary>
		public async Task<ServiceResult<NewCustomerResponse>> CreateCustomerAsync(Customer customer)
		{
			RestResult<NewCustomerResponse> response = null;
			try
			{
				var headers = await GetHeaders();

				var customerForCreate = mapper.Map<CustomerDto>(customer);
				response = await httpService.PostAsync<NewCustomerResponse>(CreateCustomerUrl, null, customerForCreate, headers);

				if (response.IsSuccessful)
				{
					return ServiceResult<NewCustomerResponse>.Success(response.Data);
				}

				if (response.IsNoInternetException())
				{
					return ServiceResult<NewCustomerResponse>.NoInternetConnection();
				}

				// The transport exception's message is passed along when there is one.
				return response.CreateServiceErrorResultWithRefNum<NewCustomerResponse>(response.Exception?.Message);
			}
			catch (Exception)
			{
				return response.CreateServiceErrorResultWithRefNum<NewCustomerResponse>();
			}
		}
	}
}
