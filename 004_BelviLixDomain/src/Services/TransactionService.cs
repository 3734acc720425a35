/*
 * Turns payment actions from the app into form-encoded POSTs to a gateway endpoint, and turns
 * history, detail and receipt requests into POSTs to a report endpoint, then sorts the replies
 * into ServiceResult values. Most card entry points build a TransactionOptions from the selected
 * principal's key, a command and one kind of card data: swiped text, packed EMV TLV tags, a card
 * number, a token or a reference number. Each then merges it with billing, shipping, detail and
 * custom-field options and posts it through ExecuteHttpRequest, which blocks on the async HTTP
 * service. Replies are checked for approved, declined and error states and mapped with AutoMapper,
 * and a no-internet failure gets its own result. History calls turn a date choice and a filter
 * into report options, and they can page past the server's per-request cap by moving the end of
 * the date window back to the oldest entry seen.
 */
using AutoMapper;
using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Domain.Args;
using BelviLix.Domain.Factory;
using BelviLix.Domain.Models;
using BelviLix.Domain.Transactions;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Mobile.Data.Extensions;
using BelviLix.Mobile.Data.Http;
using BelviLix.Mobile.Data.Parse;
using BelviLix.Mobile.Data.Storage;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using DtoExtensions = BelviLix.Mobile.Data.DtoExtensions;

namespace BelviLix.Domain.Services
{
	/// <summary>
	/// Public methods come in two shapes. Synchronous transaction calls block on the principal and
	/// HTTP services. Async calls (void, refund, capture, history, receipt, adjust, signature,
	/// settle) await the principal lookup but still block inside ExecuteHttpRequest or the history
	/// request helper.
	/// </summary>
	public class TransactionService : BaseService, ITransactionService
	{
		/// <summary>
		/// The HTTP service is reached only through ExecuteHttpRequest,
		/// ExecuteTransactionHistoryRequest and FilterTransactionsAll, and each of them wraps the
		/// async POST in Task.Run and blocks on it.
		/// </summary>
		private readonly IPlainTextHttpService httpService;
		private readonly IMapper mapper;
		/// <summary>
		/// Holds small string values under fixed keys: the tap-to-phone flag, the last transaction
		/// as JSON, and a history list as JSON.
		/// </summary>
		private readonly IStorageService storage;
		/// <summary>
		/// Supplies the key sent with every request except the deep-link ones, which take their key
		/// from args.PrincipalxKey instead.
		/// </summary>
		private readonly IPrincipalService principalService;
		/// <summary>
		/// Converts API-zone times into the user's zone, both for the LastHour range and when a
		/// history request continues from its oldest shown entry.
		/// </summary>
		private readonly ITimezoneLocalizationService timezoneLocalizationService;
		/// <summary>
		/// Creates the approved, declined or all-transactions report options used by
		/// GetTransactionHistory and GetTransactionsForCustomer.
		/// </summary>
		private readonly IOptionsFactory optionsFactory;

		private ServiceResult<IEnumerable<TransactionHistory>> cache;
		/// <summary>
		/// Target of every command that creates or changes a transaction: sales, credits, voids,
		/// refunds, captures, adjustments, signatures and settlement. It is built once, from the
		/// configured API endpoint, when the service is constructed.
		/// </summary>
		public readonly string Gateway = ApplicationSettings.ApiEndpoint + "gateway";
		/// <summary>
		/// Target of the read requests: transaction details, related transactions, history pages
		/// and emailed receipts.
		/// </summary>
		public readonly string ReportEndpoint = ApplicationSettings.ApiEndpoint + "report";

		public TransactionService(
			IStorageService storage,
			IPlainTextHttpService httpService,
			IMapper mapper,
			IPrincipalService principalService,
			ITimezoneLocalizationService timezoneLocalizationService,
			IOptionsFactory optionsFactory,
			ILogger logger) : base(logger)
		{
			this.storage = storage;
			this.httpService = httpService;
			this.mapper = mapper;
			this.principalService = principalService;
			this.timezoneLocalizationService = timezoneLocalizationService;
			this.optionsFactory = optionsFactory;
		}

		private IFormatProvider _transactionAmountProvider = null;

		/// <summary>
		/// Formats and parses the amounts in this class with en-US rules. A device set to a
		/// comma-decimal culture therefore still sends 12.5 as "12.5", not "12,5", and reads
		/// "30.00" back as 30. The culture is looked up on first use and kept in the backing field.
		/// </summary>
		public IFormatProvider TransactionAmountProvider
		{
			get
			{
				if (_transactionAmountProvider == null)
				{
					_transactionAmountProvider = CultureInfo.GetCultureInfo("en-US");
				}
				return _transactionAmountProvider;
			}
		}

		/// <summary>
		/// Wraps the reader's text unchanged. The MSR transaction path, the MSR gift balance path
		/// and the deep-link MSR path all build their card data here.
		/// </summary>
		private Magstripe ConstructMSRMagstripe(IMsrTransactionArgs args)
		{
			return new Magstripe(args.xMagstripeArgument);
		}

		/// <summary>
		/// Sends a gift balance inquiry built from swiped data. The reply is parsed as
		/// CreateGIftBalanceTransactionDto and, when approved, mapped to GiftBalanceTransaction.
		/// Declined and error replies become error results carrying the reply's reference number. A
		/// failed merge, an HTTP failure other than no-internet, or a reply in none of the three
		/// states falls through to the shared tail at the end.
		/// </summary>
		private ServiceResult<GiftBalanceTransaction> InternalProcessGiftBalanceTransactionWithMsrData(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs)
		{
			LogMessage("Start", nameof(InternalProcessGiftBalanceTransactionWithMsrData));

			//defaults
			string xPrincipalKey = GetSelectedPrincipalKey();
			// The command is fixed to GiftBalance, so callers choose only the input kind.
			// TransactionOptions is built without an amount.
			Commands command = Commands.ConvertFromTypeToCommand(CommandType.GiftBalance);
			Magstripe magstripe = ConstructMSRMagstripe(msrArgs);

			//merge obj's
			var defaults = new TransactionOptions(xPrincipalKey, magstripe, command, args);
			// Each FillWith copies one group of fields from args. TryMergeOptions then combines
			// them with defaults in the order defaults, details, billing, shipping, custom fields,
			// and the request is sent only when the merge succeeds.
			var billingOptions = TransactionBillingOptions.FillWith(args);
			var shippingOptions = TransactionShippingOptions.FillWith(args);
			var detailsOptions = TransactionDetailsOptions.FillWith(args);
			var customFieldsOptions = TransactionCustomFieldsOptions.FillWith(args);

			LogMessage($"Args - {SerializeData(new { billingOptions, shippingOptions, detailsOptions, args, defaults, customFieldsOptions })}", nameof(InternalProcessGiftBalanceTransactionWithMsrData));

			// Set only after a successful HTTP call, so the exception log at the tail runs only
			// for a reply that was actually parsed.
			RestResult<CreateGIftBalanceTransactionDto> restServiceResult = null;

			//send and parse http request
			if (TryMergeOptions(out ICollection<KeyValuePair<string, string>> mergedOptions, defaults, detailsOptions, billingOptions, shippingOptions, customFieldsOptions))
			{
				LogMessage($"Invoking http endpoint {Gateway} with options: {SerializeData(mergedOptions)}", nameof(InternalProcessGiftBalanceTransactionWithMsrData));

				// A failed result is tested only for no-internet; any other failure skips the
				// state checks and goes to the tail.
				RestResult<string> restResult = ExecuteHttpRequest(Gateway, mergedOptions);

				if (restResult.IsSuccessful)
				{
					LogMessage($"Gateway RESPONSE is: {SerializeData(restResult)}", nameof(InternalProcessGiftBalanceTransactionWithMsrData));
					LogMessage($"Parsing results", nameof(InternalProcessGiftBalanceTransactionWithMsrData));

					restServiceResult = restResult?.Data.Parse<CreateGIftBalanceTransactionDto>();

					// States are tried in the order approved, declined, error. A reply that
					// matches none of them also reaches the tail.
					if (restServiceResult.Data.IsApproved())
					{
						LogMessage("Transaction is approved.", nameof(InternalProcessGiftBalanceTransactionWithMsrData));

						var giftBalance = mapper.Map<GiftBalanceTransaction>(restServiceResult.Data);
						return ServiceResult<GiftBalanceTransaction>.Success(giftBalance);
					}
					else if (restServiceResult.Data.IsDeclined(out string declinedMsg))
					{
						LogMessage("Transaction is declined", nameof(InternalProcessGiftBalanceTransactionWithMsrData));
						LogMessage($"{declinedMsg}", nameof(InternalProcessGiftBalanceTransactionWithMsrData));

						return restServiceResult.CreateServiceErrorResultWithRefNum<CreateGIftBalanceTransactionDto, GiftBalanceTransaction>(declinedMsg);
					}
					else if (restServiceResult.Data.IsError(out string errorMsg))
					{
						LogMessage("Response is in error state.", nameof(InternalProcessGiftBalanceTransactionWithMsrData));
						LogMessage($"{errorMsg}", nameof(InternalProcessGiftBalanceTransactionWithMsrData));

						return restServiceResult.CreateServiceErrorResultWithRefNum<CreateGIftBalanceTransactionDto, GiftBalanceTransaction>(errorMsg);
					}
				}
				else if (restResult.IsNoInternetException())
				{
					return ServiceResult<GiftBalanceTransaction>.NoInternetConnection(null);
				}
			}

			// Reached after a failed merge, an HTTP failure other than no-internet, or a parsed
			// reply in none of the three states.
			if (restServiceResult?.Exception != null)
			{
				LogMessage($"General error - {restServiceResult.Exception.Message}", nameof(InternalProcessGiftBalanceTransactionWithMsrData));
			}

			LogMessage("End", nameof(InternalProcessGiftBalanceTransactionWithMsrData));

			// When there is a parsed reply, its xError becomes the message of the error result.
			return restServiceResult.CreateServiceErrorResultWithRefNum<CreateGIftBalanceTransactionDto, GiftBalanceTransaction>(restServiceResult?.Data?.xError);
		}

		/// <summary>
		/// Shared by the MSR sale, credit, auth-only, capture, gift redeem and gift issue calls,
		/// including the SDK sale in ProcessInScopeTransactionAsync. Only the command differs
		/// between them. A null args sends an amount of 0. Reply handling matches the gift balance
		/// path but maps to Transaction.
		/// </summary>
		private ServiceResult<Transaction> InternalProcessTransactionWithMsrData(IBaseTransactionArgs args, CommandType command, IMsrTransactionArgs msrArgs)
		{
			LogMessage("Start", nameof(InternalProcessTransactionWithMsrData));

			//defaults
			double amount = args?.ChargeAmount ?? 0d;
			string xPrincipalKey = principalService.GetSelectedPrincipalAsync().GetAwaiter().GetResult().Key;
			
			// Converts the domain CommandType into the gateway's command value carried by
			// TransactionOptions.
			Commands xCommand = Commands.ConvertFromTypeToCommand(command);

			Magstripe magstripe = ConstructMSRMagstripe(msrArgs);

			//merge obj's
			var defaults = new TransactionOptions(GetSelectedPrincipalKey(), magstripe, amount, xCommand, args);
			var billingOptions = TransactionBillingOptions.FillWith(args);
			var shippingOptions = TransactionShippingOptions.FillWith(args);
			var detailsOptions = TransactionDetailsOptions.FillWith(args);
			var customFieldsOptions = TransactionCustomFieldsOptions.FillWith(args);

			LogMessage($"Args - {SerializeData(new { billingOptions, shippingOptions, detailsOptions, args, defaults, customFieldsOptions })}", nameof(InternalProcessTransactionWithMsrData));

			RestResult<CreateTransactionDto> restServiceResult = null;

			//send and parse http request
			if (TryMergeOptions(out ICollection<KeyValuePair<string, string>> mergedOptions, defaults, detailsOptions, billingOptions, shippingOptions, customFieldsOptions))
			{
				LogMessage($"Invoking http endpoint {Gateway} with options: {SerializeData(mergedOptions)}", nameof(InternalProcessTransactionWithMsrData));

				RestResult<string> response = ExecuteHttpRequest(Gateway, mergedOptions);

				if (response.IsSuccessful)
				{
					LogMessage($"Parsing results", nameof(InternalProcessTransactionWithMsrData));
					LogMessage($"Gateway RESPONSE is: {SerializeData(response)}", nameof(InternalProcessTransactionWithMsrData));

					restServiceResult = response?.Data.Parse<CreateTransactionDto>();

					LogMessage("Response successful.", nameof(InternalProcessTransactionWithMsrData));

					// Same ordered approved, declined, error checks as the gift balance path; only
					// the DTO and the mapped type differ.
					if (restServiceResult.Data.IsApproved())
					{
						LogMessage("Transaction is approved.", nameof(InternalProcessTransactionWithMsrData));
						var serviceModel = mapper.Map<Transaction>(restServiceResult.Data);

						return ServiceResult<Transaction>.Success(serviceModel);
					}
					else if (restServiceResult.Data.IsDeclined(out string declinedState))
					{
						LogMessage("Transaction is declined", nameof(InternalProcessTransactionWithMsrData));
						LogMessage($"{declinedState}", nameof(InternalProcessTransactionWithMsrData));

						return restServiceResult.CreateServiceErrorResultWithRefNum<CreateTransactionDto, Transaction>(declinedState);
					}
					else if (restServiceResult.Data.IsError(out string errorState))
					{
						LogMessage("Response is in error state.", nameof(InternalProcessTransactionWithMsrData));
						LogMessage($"{errorState}", nameof(InternalProcessTransactionWithMsrData));

						return restServiceResult.CreateServiceErrorResultWithRefNum<CreateTransactionDto, Transaction>(errorState);
					}
				}
				else if (response.IsNoInternetException())
				{
					return ServiceResult<Transaction>.NoInternetConnection(null);
				}
			}

			if (restServiceResult?.Exception != null)
			{
				LogMessage($"General error - {restServiceResult.Exception.Message}", nameof(InternalProcessTransactionWithMsrData));
			}

			LogMessage("End", nameof(InternalProcessTransactionWithMsrData));

			// Same tail as the gift balance path, typed for CreateTransactionDto and Transaction.
			return restServiceResult.CreateServiceErrorResultWithRefNum<CreateTransactionDto, Transaction>(restServiceResult?.Data?.xError);
		}

		/// <summary>
		/// Check sale and check save share this path. The charge amount defaults to 0 when args is
		/// null, and the request goes through ExecuteProcessTransaction with its built-in state
		/// checks rather than a custom handler.
		/// </summary>
		private ServiceResult<Transaction> InternalProcessCheckTransaction(ICheckTransactionArgs args, CommandType command)
		{
			LogMessage("Start check sale transaction", nameof(InternalProcessCheckTransaction));

			var defaults = new TransactionOptions(GetSelectedPrincipalKey(), Commands.ConvertFromTypeToCommand(command), args?.ChargeAmount ?? 0d, args);

			return ExecuteProcessTransaction<Transaction>(defaults, args);
		}

		/// <summary>
		/// Voids by reference number, rejecting a blank reference before any network call.
		/// Exceptions are caught and logged with their stack trace, and they end in the generic
		/// failure, as do HTTP failures other than no-internet.
		/// </summary>
		public async Task<ServiceResult> VoidTransaction(string refNumber)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(refNumber))
				{
					return ServiceResult.Failure("Invalid reference number");
				}

				var principal = await principalService.GetSelectedPrincipalAsync();
				var options = new VoidTransactionOptions(refNumber, principal.Key);

				RestResult<string> restResult = ExecuteHttpRequest(Gateway, options);

				if (restResult.IsSuccessful)
				{
					var response = restResult?.Data.Parse();
					// Only the error state is inspected. It is logged as a void that already
					// happened and becomes an error result with the reference number; any other
					// parsed state returns Success.
					if (response.Data.IsError(out string errorCode))
					{
						LogMessage("Transaction previously voided - ref number: " + refNumber, nameof(VoidTransaction));
						return response.CreateServiceErrorResultWithRefNum(errorCode);
					}

					return ServiceResult.Success();
				}
				else if (restResult.IsNoInternetException())
				{
					return ServiceResult.NoInternetConnection(null);
				}
			}
			catch (Exception e)
			{
				LogMessage("Void transaction error - " + e.Message + ", trace - " + e.StackTrace, nameof(VoidTransaction));
			}
			return ServiceResult.GenericMessageFailure();
		}

		/// <summary>
		/// The flag is stored as bool.ToString text, that is "True" or "False".
		/// </summary>
		const string DontShowTapToPhoneAgainKey = "dontshowtaptophoneagain";

		/// <summary>
		/// A missing or unparsable stored value reads as false.
		/// </summary>
		public async Task<bool> GetDontShowTapToPhoneAgain() =>
			bool.TryParse(await storage.GetAsync(DontShowTapToPhoneAgainKey), out var dontShowAgain) && dontShowAgain;

		public Task<bool> SetDontShowTapToPhoneAgain(bool dontShowAgain) =>
			storage.SaveAsync(DontShowTapToPhoneAgainKey, dontShowAgain.ToString());

		/// <summary>
		/// Turns a HistoryDate choice into a local begin and end time. ThisMonth begins on the 1st
		/// of the current month, LastHour covers the hour up to now in the user's zone, and the
		/// other choices go back the number of days ToDaysInPast gives. If any step throws, it
		/// returns false and sets both outputs to null.
		/// </summary>
		public bool TryGetTodayDateWithRange(HistoryDate daysInPast, out DateTime? outBeginDate, out DateTime? outEndDate)
		{
			try
			{
				DateTime beginDate;
				DateTime endDate = DateTime.Now;
				if (daysInPast == HistoryDate.LastHour)
				{
					// Now in the user's time zone, the zone the report options convert from.
					endDate = timezoneLocalizationService.ConvertApiDatetimeToUserTimezone(TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, ApplicationSettings.ApiTimezone));
					// The hour window keeps its exact minutes and returns before the whole-day
					// rounding below. For example, 14:20 gives 13:20 to 14:20.
					outBeginDate = endDate.AddHours(-1);
					outEndDate = endDate;
					return true;
				}
				if (daysInPast == HistoryDate.ThisMonth)
				{
					beginDate = new DateTime(endDate.Year, endDate.Month, 1);
				}
				else
				{
					// If ToDaysInPast returns null, reading Value throws here; the catch turns
					// that into false.
					int historyDateDays = HistoryDateExtensions.ToDaysInPast(daysInPast).Value;
					beginDate = endDate.AddDays(-historyDateDays);
				}
				// Yesterday also pulls the end back to the previous day, so that range ends at
				// 23:59:59 the day before today.
				if (daysInPast == Models.HistoryDate.Yesterday)
				{
					endDate = DateTime.Now.Date.AddDays(-1);
				}
				var endTimespan = new TimeSpan(23, 59, 59);
				var beginTimespan = new TimeSpan(0, 0, 0);
				// Rounding stretches both ends to whole local days. For example, 14:20 on day D
				// with 7 days in the past becomes D-7 00:00:00 to D 23:59:59.
				endDate = endDate.Date + endTimespan;
				beginDate = beginDate.Date + beginTimespan;

				outBeginDate = beginDate;
				outEndDate = endDate;
			}
			catch (Exception)
			{
				outBeginDate = outEndDate = null;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Writes the list as JSON under the same key that TryGetCache reads back.
		/// </summary>
		private async Task SetCache(IEnumerable<TransactionHistory> c)
		{
			string cacheData = JsonConvert.SerializeObject(c);

			var success = await storage.SaveAsync("transactionhistorykey", cacheData);
		}

		/// <summary>
		/// Stored as JSON under a fixed key, replacing the one kept before.
		/// </summary>
		public async Task SaveTransactionAsync(Transaction transaction, Amount amount)
		{
			// Only amount.Value is stored next to the transaction, and a null amount stores null.
			var data = JsonConvert.SerializeObject(new { Transaction = transaction, Amount = amount?.Value });

			await storage.SaveAsync("lasttransactionkey", data);
		}

		public void TrackTransactionError(Exception error) => LogError(error);

		/// <summary>
		/// Blocks on the storage read. A blank or missing stored string gives false with a null
		/// output; any other text is deserialized as a history list and gives true.
		/// </summary>
		private bool TryGetCache(out IEnumerable<TransactionHistory> outCache)
		{
			var cacheData = storage.GetAsync("transactionhistorykey").GetAwaiter().GetResult();
			if (string.IsNullOrWhiteSpace(cacheData))
			{
				outCache = null;
				return false;
			}

			var deserializedCache = JsonConvert.DeserializeObject<IEnumerable<TransactionHistory>>(cacheData);
			outCache = deserializedCache;

			return true;
		}

		/// <summary>
		/// This actually already returns the parsed response..
		/// </summary>
		/// <param name="refNumber"></param>
		/// <returns></returns>
		public async Task<ServiceResult<TransactionHistory>> GetTransactionDetails(double refNumber)
		{
			// Reads one reference number from the report endpoint, maps every returned row with
			// TransactionHistory.MapRESTModel, and returns the first. An empty xReportData makes
			// First throw, and that exception leaves the method.
			var key = GetSelectedPrincipalKey();
			var options = new TransactionHistoryDetailsOptions(key, refNumber);
			var response = ExecuteHttpRequest(ReportEndpoint, options);

			if (response.IsSuccessful)
			{
				var parsed = response?.Data.Parse<TransactionHistoryResponse>();
				var domainModels = parsed.Data.xReportData.Select(restModel => TransactionHistory.MapRESTModel(restModel)).ToList();

				var map = domainModels.First();

				return ServiceResult<TransactionHistory>.Success(map);
			}
			else if (response.IsNoInternetException())
			{
				return ServiceResult<TransactionHistory>.NoInternetConnection(null);
			}

			return ServiceResult<TransactionHistory>.GenericMessageFailure();
		}

		/// <summary>
		/// Decides which follow-up actions the UI may offer for one history entry. It first blocks
		/// on a report of related transactions and sums the approved, non-voided refunds among
		/// them. That total and the refund flag then feed the void and refund rules, while adjust
		/// and capture depend only on the entry itself.
		/// </summary>
		public TransactionExtended GetTransactionExtended(TransactionHistory domainModel)
		{
			var extended = new TransactionExtended();

			///want the related refunds for this transaction - need it for numerous steps
			RestResult<TransactionHistoryResponse> relatedResponse = GetRelatedTransactionRestModel(domainModel.ReferenceNumber.ToString()).ConfigureAwait(false).GetAwaiter().GetResult();

			double currentlyRefundedAmount = 0;
			bool hasAnApprovedNonVoidRefund = false;

			if (relatedResponse?.Data?.IsStatusSuccess() == true && relatedResponse?.Data?.xReportData?.Count > 0)
			{
				foreach (SingleTransactionHistory singleItem in relatedResponse.Data.xReportData)
				{
					// Only rows whose command maps to Refund count, so credits and sales among the
					// related rows are ignored.
					TransactionType? tt = PaymentTransactionTypes.GetTransactionType(singleItem.Command);
					bool isRefundTransactionType = tt != null && tt == TransactionType.Refund;
					if (isRefundTransactionType && singleItem.IsApproved() && !singleItem.IsVoid())
					{
						// Double.Parse uses TransactionAmountProvider and throws on text it cannot
						// parse. Math.Abs lets negative and positive refund amounts add up the
						// same way. For example, -30 and 20 give 50.
						double refundTempParsed = Double.Parse(singleItem.Amount, TransactionAmountProvider);
						currentlyRefundedAmount += Math.Abs(refundTempParsed);
						hasAnApprovedNonVoidRefund = true;
					}
				}
			}

			//normal global use variables
			bool isApproved = domainModel.IsApproved;
			// True only for an approved entry that was later voided; a declined entry never counts
			// as voided here.
			bool isAndVoidTransaction = isApproved && domainModel.IsVoid;

			//Can void
			bool canVoid = true;
			// Void needs an approved, voidable card, check or gift-id entry that is not a gift
			// balance inquiry. An auth-only entry stays voidable after refunds, but any other type
			// loses void once an approved, non-voided refund exists. For example, an approved card
			// sale with one such refund gives CanVoid false.
			canVoid &= isApproved;
			canVoid &= domainModel.PaymentType.Is(PaymentType.CreditCard) || domainModel.PaymentType.Is(PaymentType.Check) || domainModel.PaymentType.Is(PaymentType.GiftId);
			canVoid &= domainModel.IsVoidable;
			bool isCreditOrAuthOnly = domainModel.TransactionType.Is(TransactionType.AuthOnly);
			canVoid &= (!isCreditOrAuthOnly && !hasAnApprovedNonVoidRefund) || isCreditOrAuthOnly;
			canVoid &= !domainModel.TransactionType.Is(TransactionType.GiftBalance);

			extended.CanVoid = canVoid;

			// Adjust is offered for any approved, non-voided entry except gift-id payments;
			// refunds and transaction type are not considered.
			extended.CanAdjust = isApproved && !isAndVoidTransaction && !domainModel.PaymentType.Is(PaymentType.GiftId);


			//Can refund
			bool canRefund = true;
			// Refund needs an approved, non-voided card or check sale or capture with money left.
			// For example, Amount 100 with refunds of 30 and 20 gives CanRefund true and
			// CanRefundAmount 50. At 100 refunded, CanRefund is false and CanRefundAmount is 0.
			canRefund &= isApproved;
			canRefund &= domainModel.TransactionType.Is(TransactionType.Sale) || domainModel.TransactionType.Is(TransactionType.Capture);
			canRefund &= !isAndVoidTransaction;
			canRefund &= domainModel.PaymentType.Is(PaymentType.Check) || domainModel.PaymentType.Is(PaymentType.CreditCard);
			canRefund &= domainModel.Amount > currentlyRefundedAmount;

			extended.CanRefund = canRefund;

			//canRefundAmount
			double canRefundAmount = canRefund ? domainModel.Amount - currentlyRefundedAmount : 0;

			// Capture is offered only for an approved credit card auth-only entry; voids and
			// refunds are not considered.
			bool canCapture = true;
			canCapture &= isApproved;
			canCapture &= domainModel.TransactionType.Is(TransactionType.AuthOnly);
			canCapture &= domainModel.PaymentType.Is(PaymentType.CreditCard);

			extended.IsRefunded = hasAnApprovedNonVoidRefund;
			extended.PreviouslyRefundedAmount = currentlyRefundedAmount;
			extended.CanRefundAmount = canRefundAmount;

			extended.CanCapture = canCapture;

			return extended;
		}

		/// <summary>
		/// Returns the reqlated transactions for specified ref num
		/// </summary>
		/// <param name="refNum"></param>
		/// <returns></returns>
		private async Task<RestResult<TransactionHistoryResponse>> GetRelatedTransactionRestModel(string refNum)
		{
			// A blank reference is passed to Guard.ThrowInDebug with a true condition, and when
			// that call returns, null comes back.
			if (String.IsNullOrWhiteSpace(refNum))
			{
				Guard.ThrowInDebug<ArgumentException>(true, "ref num required for related transactions");
				return null;
			}

			var principal = await principalService.GetSelectedPrincipalAsync();
			var opts = new TransactionRelatedOptions(refNum, principal.Key);
			var restResult = ExecuteHttpRequest(this.ReportEndpoint, opts);

			// No-internet gives a failed result carrying the exception, and any other HTTP failure
			// gives null, so callers must handle both a null result and a null Data.
			if (restResult.IsSuccessful)
			{
				return restResult.Data.Parse<TransactionHistoryResponse>();
			}
			else if (restResult.IsNoInternetException())
			{
				return RestResult<TransactionHistoryResponse>.Failure(restResult.Exception);
			}

			return null;
		}

		/// <summary>
		/// Sends the receipt through the report endpoint with the selected principal's key, the
		/// reference number as text and the address.
		/// </summary>
		public async Task<ServiceResult> SendReceipt(string email, double refNumber)
		{
			var p = await principalService.GetSelectedPrincipalAsync();
			var opts = new SendEmailOptions(p.Key, refNumber.ToString(), email);
			var result = ExecuteHttpRequest(this.ReportEndpoint, opts);

			if (result.IsSuccessful)
			{
				return ServiceResult.Success();
			}
			else if (result.IsNoInternetException())
			{
				return ServiceResult.NoInternetConnection(null);
			}
			else
			{
				try
				{
					// For an HTTP failure other than no-internet, it still tries to parse the
					// reply body so that the error result carries a reference number. If parsing
					// throws, it falls back to the generic failure.
					RestResult<BaseDto> parsed = result?.Data.Parse();
					return parsed.CreateServiceErrorResultWithRefNum("An error occurred during email sending. Please try again.");
				}
				catch
				{
					return ServiceResult.GenericMessageFailure();
				}
			}
		}

		/// <summary>
		/// Refunds part or all of a transaction by its reference number. The amount is sent with
		/// en-US formatting, so 12.5 becomes "12.5". A description is added only when it is not
		/// blank. On approval, a non-blank email address triggers SendReceipt, and the receipt's
		/// result does not change the value returned.
		/// </summary>
		public async Task<ServiceResult> RefundTransaction(double refNumber, double amount, string description, string emailReceiptAddress)
		{
			// Both checks go through Guard.ThrowInNonRelease with the condition first; an amount
			// of 0 or a reference of 0 meets them.
			Guard.ThrowInNonRelease<ArgumentException>(amount <= 0, "Amount required for transaction refund");
			Guard.ThrowInNonRelease<ArgumentException>(refNumber <= 0, "Reference number required for transaction refund");

			var principal = await principalService.GetSelectedPrincipalAsync();
			var opts = new TransactionRefundOptions(principal.Key);
			opts.Add("xRefNum", refNumber.ToString());
			opts.Add("xAmount", amount.ToString(TransactionAmountProvider));
			if (!string.IsNullOrWhiteSpace(description)) opts.Add("xDescription", description);
			// xAllowDuplicate is always sent as True for refunds.
			opts.Add("xAllowDuplicate", bool.TrueString);

			RestResult<string> response = ExecuteHttpRequest(this.Gateway, opts);

			if (response.IsNoInternetException())
			{
				return ServiceResult.NoInternetConnection(null);
			}

			// If the parse is not successful, or the reply matches none of the three states, the
			// block at the end builds the error result.
			var parse = response.Data.Parse();
			if (parse.IsSuccessful)
			{
				if (parse.Data.IsError(out string error))
				{
					this.Logger.LogMessage("RefundTransaction - error - " + error);
					// A blank gateway message is replaced with the support text, so the error
					// result always carries some message.
					string msg = !String.IsNullOrWhiteSpace(error) ? error : "An error occurred. Please contact customer support";
					return parse.CreateServiceErrorResultWithRefNum(msg);
				}
				else if (parse.Data.IsApproved())
				{
					if (!string.IsNullOrWhiteSpace(emailReceiptAddress))
					{
						// The receipt goes out for the new refund's own reference number, parsed
						// from the reply, not for the original transaction.
						await this.SendReceipt(emailReceiptAddress, double.Parse(parse.Data.xRefNum));
					}

					return ServiceResult.Success();
				}
				else if (parse.Data.IsDeclined(out string declinedError))
				{
					this.Logger.LogMessage("RefundTransaction - declined error - " + declinedError);
					string msg = !String.IsNullOrWhiteSpace(declinedError) ? declinedError : "An error occurred. Please contact customer support";
					return parse.CreateServiceErrorResultWithRefNum(msg);
				}
			}

			{
				// Reached when no branch returned; this fixed message is passed along unchanged.
				string msg = "Refund transaction - GENERIC ERROR - Flow for refunding a transaction ended up at the end. Something was not taken care of";
				return parse.CreateServiceErrorResultWithRefNum(msg);
			}
		}

		/// <summary>
		/// Captures an earlier authorization by its reference number. The amount and tip are sent
		/// with en-US formatting, and the reply handling follows RefundTransaction, except that the
		/// reply is parsed as CreateTransactionDto and an approved capture returns the mapped
		/// Transaction.
		/// </summary>
		public async Task<ServiceResult<Transaction>> CaptureTransaction(double refNumber, double amount, double tip, string invoice)
		{
			Guard.ThrowInNonRelease<ArgumentException>(amount <= 0, "Amount required for transaction refund");
			Guard.ThrowInNonRelease<ArgumentException>(refNumber <= 0, "Reference number required for transaction refund");
			Guard.ThrowInNonRelease<ArgumentException>(tip < 0, "Tip must be 0 or positive number");
			// This check is met when the tip exceeds the amount. For example, amount 25 with tip 5
			// passes, while amount 5 with tip 10 meets the condition.
			Guard.ThrowInNonRelease<ArgumentException>(amount < tip, "Amount must be greater than Tip");

			var principal = await principalService.GetSelectedPrincipalAsync();
			var opts = new TransactionCaptureOptions(principal.Key);
			opts.Add("xRefNum", refNumber.ToString());
			opts.Add("xAmount", amount.ToString(TransactionAmountProvider));
			// The invoice is added without any blank check.
			opts.Add("xInvoice", invoice);
			opts.Add("xTip", tip.ToString(TransactionAmountProvider));

			RestResult<string> response = ExecuteHttpRequest(this.Gateway, opts);

			if (response.IsNoInternetException())
			{
				return ServiceResult<Transaction>.NoInternetConnection(null);
			}

			var parse = response?.Data.Parse<CreateTransactionDto>();
			if (parse.IsSuccessful)
			{
				if (parse.Data.IsError(out string error))
				{
					this.Logger.LogMessage("RefundTransaction - error - " + error);
					string msg = !String.IsNullOrWhiteSpace(error) ? error : "An error occurred. Please contact customer support";
					return parse.CreateServiceErrorResultWithRefNum<CreateTransactionDto, Transaction>(msg);
				}
				else if (parse.Data.IsApproved())
				{
					var mapped = this.mapper.Map<Transaction>(parse.Data);
					return ServiceResult<Transaction>.Success(mapped);
				}
				else if (parse.Data.IsDeclined(out string declinedError))
				{
					this.Logger.LogMessage("CaptureTransaction - declined error - " + declinedError);
					string msg = !String.IsNullOrWhiteSpace(declinedError) ? declinedError : "An error occurred. Please contact customer support";
					return parse.CreateServiceErrorResultWithRefNum<CreateTransactionDto, Transaction>(msg);
				}
			}

			{
				// Reached when the parse failed or the reply matched none of the three states.
				string msg = "CaptureTransaction - GENERIC ERROR - Flow for capturing a transaction ended up at the end. Something was not taken care of";
				return parse.CreateServiceErrorResultWithRefNum<CreateTransactionDto, Transaction>(msg);
			}
		}

		/// <summary>
		/// Fetches one page of history, or every page when maxRecords is 0 or less. Without
		/// lastRequest, the range comes from TryGetTodayDateWithRange. With lastRequest, the range
		/// keeps its begin date and ends at the oldest entry already shown, so each call continues
		/// further back in time. The status filter chooses which factory options are built, and the
		/// remaining filter fields are then added.
		/// </summary>
		public async Task<ServiceResult<LastHistoryRequest>> GetTransactionHistory(HistoryDate date, LastHistoryRequest lastRequest, ITransactionHistoryFilter filter = null, CancellationToken token = new CancellationToken(), int maxRecords = 20, string fields = null)
		{
			DateTime? outBeginDate;
			DateTime? outEndDate;

			if (lastRequest != null)
			{
				// lastRequest.OldestTransactionDate must have a value; reading Value throws
				// otherwise, and that exception leaves the method.
				outBeginDate = lastRequest.BeginDate;

				//convert utc time to user's timezone
				DateTime newBeginDateInUserTz = timezoneLocalizationService.ConvertApiDatetimeToUserTimezone(lastRequest.OldestTransactionDate.Value);
				outEndDate = newBeginDateInUserTz;
			}
			else
			{
				if (!TryGetTodayDateWithRange(date, out outBeginDate, out outEndDate))
				{
					// Cancellation is checked before returning a failure, so a cancelled caller
					// gets OperationCanceledException instead of a failure result.
					token.ThrowIfCancellationRequested();
					return ServiceResult<LastHistoryRequest>.GenericMessageFailure();
				}
			}

			if (!outBeginDate.HasValue || !outEndDate.HasValue)
			{
				token.ThrowIfCancellationRequested();
				return ServiceResult<LastHistoryRequest>.GenericMessageFailure();
			}

			token.ThrowIfCancellationRequested();

			var principal = await principalService.GetSelectedPrincipalAsync();

			token.ThrowIfCancellationRequested();

			// A maxRecords of 0 or below is sent as 0 and switches on the paging loop. For
			// example, -5 and 0 both send 0 and page, while 20 sends 20 with no loop.
			var getAllTransaction = maxRecords <= 0;
			var maxNumOfRecords = getAllTransaction ? 0 : maxRecords;
			TransactionHistoryOptions options;

			// A null filter, or a status other than Approved or Declined, uses the
			// all-transactions options.
			switch (filter?.TransactionStatus)
			{
				case TransactionHistoryStatus.Approved:
					options = optionsFactory.CreateApprovedTransactionsOptions(principal.Key, outBeginDate.Value, outEndDate.Value, maxNumOfRecords, fields);
					break;
				case TransactionHistoryStatus.Declined:
					options = optionsFactory.CreateDeclinedTransactionsOptions(principal.Key, outBeginDate.Value, outEndDate.Value, maxNumOfRecords, fields);
					break;
				default:
					options = optionsFactory.CreateAllTransactionsOptions(principal.Key, outBeginDate.Value, outEndDate.Value, maxNumOfRecords, fields);
					break;
			}
			// Filter fields are added after the factory options, so they go out with the same
			// request.
			ApplyHistoryFilter(options, filter);

			var restResult = await FilterTransactionsRequest(options, token, getAllTransaction);

			if (restResult.IsSuccessful)
			{
				var recordsReturned = restResult.Data.xRecordsReturned;
				var maxTransactions = restResult.Data.xReportingMaxTransactions;
				// More records are reported when the page came back exactly full. For example, 20
				// returned with a server maximum of 20 gives true, and 12 returned gives false.
				var hasMoreRecords = recordsReturned == maxTransactions;

				var domainModels = restResult.Data.xReportData.Select(restModel => TransactionHistory.MapRESTModel(restModel)).ToList();
				var newSnapshot = new LastHistoryRequest(domainModels, outBeginDate.Value, outEndDate.Value, hasMoreRecords, restResult.Data.RefNum);

				return ServiceResult<LastHistoryRequest>.Success(newSnapshot);
			}
			else
			{
				if (restResult.IsNoInternetException())
				{
					return ServiceResult<LastHistoryRequest>.NoInternetConnection("An Internet connection is required to view Transactions");
				}

				// The error text is URL-decoded before use, so "%20" and "+" become spaces. With
				// no text, a fixed message is used.
				var msg = WebUtility.UrlDecode(restResult?.Data?.Error ?? "Unknown error occurred.");
				return restResult.CreateServiceErrorResultWithRefNum<TransactionHistoryResponse, LastHistoryRequest>(msg);
			}
		}

		/// <summary>
		/// Fixed at false, so every filter value below gets its prefix.
		/// </summary>
		private bool DateDisabled => false;
		/// <summary>
		/// Adds the optional report filters to options, keyed by the names of the options' own
		/// properties. An amount is added only when it is above 0, and each text field only when it
		/// is not blank. For example, an amount of 12.5 is sent as "ai12.5".
		/// </summary>
		private void ApplyHistoryFilter(TransactionHistoryOptions options, ITransactionHistoryFilter filter)
		{
			if (filter != null)
			{
				if (filter.Amount > 0d)
				{
					string formattedAmout =
						(DateDisabled ? "" : "ai") +
						filter.Amount.ToString(TransactionAmountProvider);
					options.Add(nameof(options.xAmount), formattedAmout);
				}
				if (!string.IsNullOrWhiteSpace(filter.CardholderName))
				{
					string formattedName =
						(DateDisabled ? "" : "a=") +
						filter.CardholderName;
					options.Add(nameof(options.xName), formattedName);
				}
				if (!string.IsNullOrWhiteSpace(filter.Cardnumber))
				{
					string formattedCardnumber =
						(DateDisabled ? "" : "ai") +
						filter.Cardnumber; // cardnumber must not be masked
					options.Add(nameof(options.xCardLastFour), formattedCardnumber);
				}
				// Each selected type appends its gateway command list followed by a comma. For
				// example, Sale then Capture gives
				// "cc_sale,check_sale,ebtfs_sale,ebtcb_sale,ebtw_sale,cc_capture,". A type with no
				// case adds only the comma.
				if (filter.TransactionTypes != null && filter.TransactionTypes.Any())
				{//starting with default filtering so not to have to change anything
					string filterCommands = null;
					foreach (var ttSelected in filter.TransactionTypes)
					{
						switch (ttSelected)
						{
							case TransactionType.Sale:
								filterCommands += "cc_sale,check_sale,ebtfs_sale,ebtcb_sale,ebtw_sale";
								break;
							case TransactionType.AuthOnly:
								filterCommands += "cc_authonly";
								break;
							case TransactionType.Capture:
								filterCommands += "cc_capture";
								break;
							case TransactionType.Credit:
								filterCommands += "cc_credit,check_credit";
								break;
							case TransactionType.Refund:
								filterCommands += "cc_refund,check_refund";
								break;
						}

						filterCommands += ",";
					}
					string apiTransactionTypes = filterCommands;
					options.Add(nameof(options.xFilterCommand), apiTransactionTypes);
				}

				if (!string.IsNullOrWhiteSpace(filter.Custom01))
				{
					string formattedCustom01 =
						(DateDisabled ? "" : "a=") +
						filter.Custom01;
					options.Add(nameof(options.xCustom01), formattedCustom01);
				}

				if (!string.IsNullOrWhiteSpace(filter.Batch))
				{
					string formattedBatch =
						(DateDisabled ? "" : "ai") +
						filter.Batch; // batch must not be masked
					options.Add(nameof(options.xResponseBatch), formattedBatch);
				}
			}
		}

		/// <summary>
		/// Does a first request, then if more than 100 (or designed max transactions), and you ask for more records, then does further requests.
		/// Reports dont have an offset, thus use the date range from the lowest, with a +1 second restriction, to loop through all
		/// </summary>
		/// <param name="options"></param>
		/// <returns></returns>
		private async Task<RestResult<TransactionHistoryResponse>> FilterTransactionsRequest(TransactionHistoryOptions options, CancellationToken token, bool getAllRecords)
		{
			if (IsDateRangeGreaterThanMaxApiDays(options))
			{
				const string LargeDatesMsg = "Large date ranges are not implemented atm.";
				throw new NotImplementedException(LargeDatesMsg);
			}
			// From here on, a cancellation check separates each step: the request, the parse, the
			// order check and the paging loop.
			token.ThrowIfCancellationRequested();

			RestResult<string> restResult = ExecuteTransactionHistoryRequest(options, token);

			// A null response means ExecuteTransactionHistoryRequest caught an exception. Both
			// that case and no-internet become a failed result, carrying the exception when there
			// is one.
			if (restResult == null || restResult.IsNoInternetException())
			{
				return RestResult<TransactionHistoryResponse>.Failure(restResult?.Exception);
			}

			token.ThrowIfCancellationRequested();

			var response = restResult?.Data.Parse<TransactionHistoryResponse>();

			token.ThrowIfCancellationRequested();

			// The order check runs only for all-transactions options and throws when entries are
			// not newest first.
			if (options.AreForAllTransactions)
			{
				//always check debug when it comes to 'paging' type data.. sanity data check
				DebugSanityCheck(response.Data.xReportData);
			}

			token.ThrowIfCancellationRequested();

			// Paging runs only when the caller asked for every record.
			if (getAllRecords)
			{
				response = LoopMoreRecords(response, options);
			}

			token.ThrowIfCancellationRequested();

			return response;
		}

		/// <summary>
		/// Needs at least two items. It parses the EnteredDate of the first and last items with the
		/// invariant culture and calls Guard.ThrowIfTrue with InvalidOperationException when the
		/// first is not strictly later. For example, 10:05 then 09:30 passes, while two equal times
		/// meet the condition.
		/// </summary>
		private void DebugSanityCheck(ICollection<SingleTransactionHistory> historyItems)
		{
			bool sanityPassed = true; //debug check
			if (historyItems != null
				&& historyItems.Any()
				&& historyItems.Count() >= 2)
			{
				SingleTransactionHistory firstItem = historyItems.First();
				SingleTransactionHistory lastItem = historyItems.Last();
				DateTime firstItemDate = DateTime.Parse(firstItem.EnteredDate, CultureInfo.InvariantCulture);
				DateTime lastItemDate = DateTime.Parse(lastItem.EnteredDate, CultureInfo.InvariantCulture);

				string exceptionMsg = $"First transaction in the data set needs to have date after the last transaction in the data set";
				Guard.ThrowIfTrue<InvalidOperationException>(firstItemDate <= lastItemDate, exceptionMsg);
			}
		}

		/// <summary>
		/// Reports have no offset, so this pages by shrinking the date window. Each request keeps
		/// the original begin date and ends one second after the oldest entry seen, which fetches
		/// the entries at that oldest second again. Those repeats are removed by RefNum before the
		/// new page is appended to firstResponse, which is returned. A no-internet failure returns
		/// a failed result instead of what was gathered.
		/// </summary>
		private RestResult<TransactionHistoryResponse> LoopMoreRecords(RestResult<TransactionHistoryResponse> firstResponse, TransactionHistoryOptions options)
		{
			double recordsReturned = firstResponse.Data.xRecordsReturned;
			double maxTransactions = firstResponse.Data.xReportingMaxTransactions;
			// True when the first page came back exactly full, which is the only case that starts
			// the loop.
			bool actualCountLowerThanMaxReturnable = recordsReturned == maxTransactions;
			DateTime originalBeginDate = DateTime.Parse(options.xBeginDate, CultureInfo.InvariantCulture);
			// Gives back the unchanged begin date and the oldest EnteredDate plus one second. For
			// example, an oldest entry at 10:00:00 gives an end of 10:00:01.
			var (beginDate, endDate, listOfRecordsOnFirstIntersectingDate) = this.GetNewStartEndDates(originalBeginDate, firstResponse.Data.xReportData);

			while (actualCountLowerThanMaxReturnable)
			{//there are more records to get if due to speed overuse, do in background if needed
				options.SetBeginDate(beginDate.Value);
				options.SetEndDate(endDate.Value);

				// Runs with no cancellation token, so the caller's cancellation is only seen after
				// the whole loop returns.
				RestResult<string> response = ExecuteTransactionHistoryRequest(options);

				if (response.IsNoInternetException())
				{
					return RestResult<TransactionHistoryResponse>.Failure(response.Exception);
				}

				var parsed = response?.Data.Parse<TransactionHistoryResponse>();
				// An empty page means the window holds nothing new, so the loop stops with what
				// has been gathered so far.
				if (parsed?.Data?.xReportData?.Any() != true)
				{
					//no records returned - we cannot go any further so break
					break;
				}

				// With newest-first data, the new page starts with the entries on the oldest
				// second already held, so its first date marks where repeats can appear.
				string firstTransactionDateReturned = parsed.Data.xReportData.First().EnteredDate;
				var duplicateCandidateEntries = new List<SingleTransactionHistory>();

				//mark items where the 'entered' date is on the filter start date to deal with duplicate content
				for (int i = firstResponse.Data.xReportData.Count - 1; i >= 0; i--)
				{
					// Walks back from the end of the gathered list and stops at the first entry
					// with a different date, so only the trailing run on that date is collected.
					var firstEntry = firstResponse.Data.xReportData.ElementAt(i);
					if (firstEntry.EnteredDate == firstTransactionDateReturned)
					{
						duplicateCandidateEntries.Add(firstEntry);
					}
					else
					{
						break;
					}
				}

				//this is the 'current last' beginning date - you need to remove the 'oldest' transaction from the new data set
				bool shouldRemoveOldestDiscoveredTransactionFromSecondaryDataSet = options.AreNewestFirst;

				//a debug check was placed to ensure the sanity of the data array
				for (int i = parsed.Data.xReportData.Count - 1; i >= 0; i--)
				{
					var secondEntry = parsed.Data.xReportData.ElementAt(i);
					// A new entry is dropped when its RefNum matches a collected one. For example,
					// entries A and B at 10:00:00 held from before, plus A again at the top of the
					// new page, leave only the entries after A.
					var duplicateEntry = duplicateCandidateEntries.FirstOrDefault(firstEntry => firstEntry.RefNum == secondEntry.RefNum);
					if (duplicateEntry != null)
					{
						parsed.Data.xReportData.RemoveAt(i);
					}
				}

				// Appends the cleaned page after what has been gathered; firstResponse now carries
				// every page so far.
				firstResponse.Data.xReportData = firstResponse.Data.xReportData.Union(parsed.Data.xReportData).ToList();

				recordsReturned = parsed.Data.xRecordsReturned;
				maxTransactions = parsed.Data.xReportingMaxTransactions;
				// Another page is fetched only when this one was also exactly full.
				actualCountLowerThanMaxReturnable = recordsReturned == maxTransactions;

				if (!actualCountLowerThanMaxReturnable)
				{
					break;
				}

				// The begin date is read back from options, where it was set to the same value.
				// The next end comes from the oldest entry of the page just fetched.
				originalBeginDate = DateTime.Parse(options.xBeginDate, CultureInfo.InvariantCulture);
				var results = GetNewStartEndDates(originalBeginDate, parsed.Data.xReportData);
				beginDate = results.Item1;
				endDate = results.Item2;
				listOfRecordsOnFirstIntersectingDate = results.Item3;
			}

			return firstResponse;
		}

		/// <summary>
		/// Blocks on the async POST through Task.Run so the call does not resume on a captured
		/// synchronization context. Exceptions other than a cancellation are logged and swallowed,
		/// and null is returned in that case.
		/// </summary>
		private RestResult<string> ExecuteTransactionHistoryRequest(TransactionHistoryOptions options, CancellationToken token = default(CancellationToken))
		{
			RestResult<string> response = null;
			try
			{
				//calling async stuff in sync way, **NEVER TO RUN v. this always**
				response = Task.Run(async () => await this.httpService.PostAsync<string>(ReportEndpoint, "", options, null, BelviLix.Mobile.Data.Http.ContentType.FormUrlEncoded, cancellationToken: token)).ConfigureAwait(false).GetAwaiter().GetResult();
				LogMessage($"Gateway RESPONSE is: {SerializeData(response)}", nameof(ExecuteTransactionHistoryRequest));
			}
			catch (Exception e)
			{
				LogMessage($"Async background called synchrounously resulted in exception", nameof(ExecuteTransactionHistoryRequest));
				LogError(e, nameof(ExecuteTransactionHistoryRequest));
				// The exception is logged before the token check, so a request that failed because
				// of cancellation is logged and then surfaces as OperationCanceledException.
				token.ThrowIfCancellationRequested();
			}
			LogMessage($"Parsing results", nameof(ExecuteTransactionHistoryRequest));
			return response;
		}

		/// <summary>
		/// Same flow as the MSR path, but the card data is the packed TLV string placed in a
		/// Magstripe. It is used by the EMV sale, credit, auth-only, capture, gift redeem and gift
		/// issue calls, and a null args sends an amount of 0.
		/// </summary>
		private ServiceResult<Transaction> InternalProcessTransactionWithEmvData(IBaseTransactionArgs args, CommandType command, IEmvTransactionArgs emvArgs)
		{
			LogMessage("Start", nameof(InternalProcessTransactionWithEmvData));

			double amount = args?.ChargeAmount ?? 0d;
			Commands xCommand = Commands.ConvertFromTypeToCommand(command);
			string tlvTags = PackAllTLVTags(emvArgs);

			Magstripe emvData = new Magstripe(tlvTags);

			TransactionOptions defaults = new TransactionOptions(GetSelectedPrincipalKey(), emvData, amount, xCommand, args);
			TransactionBillingOptions billingOptions = TransactionBillingOptions.FillWith(args);
			TransactionShippingOptions shippingOptions = TransactionShippingOptions.FillWith(args);
			TransactionDetailsOptions detailsOptions = TransactionDetailsOptions.FillWith(args);
			TransactionCustomFieldsOptions customFieldsOptions = TransactionCustomFieldsOptions.FillWith(args);

			LogMessage($"Args - {SerializeData(new { billingOptions, shippingOptions, detailsOptions, args, defaults, customFieldsOptions })}", nameof(InternalProcessTransactionWithEmvData));

			RestResult<CreateTransactionDto> restServiceResult = null;

			if (TryMergeOptions(out ICollection<KeyValuePair<string, string>> mergedOptions, defaults, detailsOptions, billingOptions, shippingOptions, customFieldsOptions))
			{
				LogMessage($"Invoking http endpoint {Gateway} with options: {SerializeData(mergedOptions)}", nameof(InternalProcessTransactionWithEmvData));
				RestResult<string> response = ExecuteHttpRequest(Gateway, mergedOptions);

				if (response.IsSuccessful)
				{
					LogMessage($"Parsing results", nameof(InternalProcessTransactionWithEmvData));
					LogMessage($"Gateway RESPONSE is: {SerializeData(response?.Data)}", nameof(InternalProcessTransactionWithEmvData));

					restServiceResult = response?.Data.Parse<CreateTransactionDto>();

					LogMessage("Response successful.", nameof(InternalProcessTransactionWithEmvData));

					if (restServiceResult.Data.IsApproved())
					{
						LogMessage("Transaction is approved.", nameof(InternalProcessTransactionWithEmvData));
						var serviceModel = mapper.Map<Transaction>(restServiceResult.Data);

						return ServiceResult<Transaction>.Success(serviceModel);
					}
					else if (restServiceResult.Data.IsDeclined(out string declinedState))
					{
						LogMessage("Transaction is declined", nameof(InternalProcessTransactionWithEmvData));
						LogMessage($"{declinedState}", nameof(InternalProcessTransactionWithEmvData));

						return restServiceResult.CreateServiceErrorResultWithRefNum<CreateTransactionDto, Transaction>(declinedState);
					}
					else if (restServiceResult.Data.IsError(out string errorState))
					{
						LogMessage("Response is in error state.", nameof(InternalProcessTransactionWithEmvData));
						LogMessage($"{errorState}", nameof(InternalProcessTransactionWithEmvData));

						return restServiceResult.CreateServiceErrorResultWithRefNum<CreateTransactionDto, Transaction>(errorState);
					}
				}
				else if (response.IsNoInternetException())
				{
					return ServiceResult<Transaction>.NoInternetConnection(null);
				}
			}

			if (restServiceResult?.Exception != null)
			{
				LogMessage($"General error - {restServiceResult.Exception.Message}", nameof(InternalProcessTransactionWithEmvData));
			}

			LogMessage("End", nameof(InternalProcessTransactionWithEmvData));

			return restServiceResult.CreateServiceErrorResultWithRefNum<CreateTransactionDto, Transaction>(restServiceResult?.Data?.xError);
		}

		/// <summary>
		/// Concatenates the unencrypted tags, then the encrypted tags, then the masked tags into
		/// one hex string. Within each group, the order follows the collection's enumeration.
		/// </summary>
		private string PackAllTLVTags(IEmvTransactionArgs emvArgs)
		{
			string tlvTags = "";

			foreach (var tlv in emvArgs.UnencryptedTags)
			{
				tlvTags = PackTLV(tlvTags, tlv);
			}

			foreach (var tlv in emvArgs.EncryptedTags)
			{
				tlvTags = PackTLV(tlvTags, tlv);
			}

			foreach (var tlv in emvArgs.MaskedTags)
			{
				tlvTags = PackTLV(tlvTags, tlv);
			}

			return tlvTags;
		}

		/// <summary>
		/// Appends one tag-length-value entry. The length is the value's byte count, written in
		/// BER-TLV form as hex: below 128 it is one byte, from 128 to 255 it is prefixed with 81,
		/// and from 256 up it is prefixed with 82 and written as two bytes.
		/// </summary>
		private string PackTLV(string emvData, KeyValuePair<string, string> item)
		{
			// Values are hex text with two characters per byte, so a value of 20 characters is 10
			// bytes.
			int valueBytes = item.Value.Length / 2;
			// Worked lengths: 10 bytes gives "0A", 150 bytes gives "8196", and 300 bytes gives
			// "82012C" (high byte 01, low byte 2C).
			if (valueBytes >= 256)
			{
				emvData += item.Key + "82" + (valueBytes / 256).ToString("X2") + (valueBytes % 256).ToString("X2") + item.Value;
			}
			else if (valueBytes >= 128)
			{
				emvData += item.Key + "81" + (valueBytes).ToString("X2") + item.Value;
			}
			else
			{
				emvData += item.Key + (valueBytes).ToString("X2") + item.Value;
			}

			return emvData;
		}

		/// <summary>
		/// EMV counterpart of InternalProcessGiftBalanceTransactionWithMsrData. The TLV tags
		/// replace the swiped text, no amount is sent, and an approved reply maps to
		/// GiftBalanceTransaction.
		/// </summary>
		private ServiceResult<GiftBalanceTransaction> InternalProcessGiftBalanceTransactionWithEmvData(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs)
		{
			LogMessage("Start", nameof(InternalProcessGiftBalanceTransactionWithEmvData));

			//defaults
			var command = Commands.ConvertFromTypeToCommand(CommandType.GiftBalance);
			string tlvTags = PackAllTLVTags(emvArgs);
			Magstripe magstripe = new Magstripe(tlvTags);

			//merge obj's
			var defaults = new TransactionOptions(GetSelectedPrincipalKey(), magstripe, command, args);
			var billingOptions = TransactionBillingOptions.FillWith(args);
			var shippingOptions = TransactionShippingOptions.FillWith(args);
			var detailsOptions = TransactionDetailsOptions.FillWith(args);
			var customFieldsOptions = TransactionCustomFieldsOptions.FillWith(args);

			LogMessage($"Args - {SerializeData(new { billingOptions, shippingOptions, detailsOptions, args, defaults, customFieldsOptions })}", nameof(InternalProcessGiftBalanceTransactionWithEmvData));

			RestResult<CreateTransactionDto> restServiceResult = null;

			//send and parse http request
			if (TryMergeOptions(out ICollection<KeyValuePair<string, string>> mergedOptions, defaults, detailsOptions, billingOptions, shippingOptions, customFieldsOptions))
			{
				LogMessage($"Invoking http endpoint {Gateway} with options: {SerializeData(mergedOptions)}", nameof(InternalProcessGiftBalanceTransactionWithEmvData));

				RestResult<string> restResult = ExecuteHttpRequest(Gateway, mergedOptions);

				if (restResult.IsSuccessful)
				{
					LogMessage($"Gateway RESPONSE is: {SerializeData(restResult)}", nameof(InternalProcessGiftBalanceTransactionWithEmvData));
					LogMessage($"Parsing results", nameof(InternalProcessGiftBalanceTransactionWithEmvData));

					restServiceResult = restResult?.Data.Parse<CreateTransactionDto>();

					if (restServiceResult.Data.IsApproved())
					{
						LogMessage("Transaction is approved.", nameof(InternalProcessGiftBalanceTransactionWithEmvData));

						var giftBalance = mapper.Map<GiftBalanceTransaction>(restServiceResult.Data);
						return ServiceResult<GiftBalanceTransaction>.Success(giftBalance);
					}
					else if (restServiceResult.Data.IsDeclined(out string declinedMsg))
					{
						LogMessage("Transaction is declined", nameof(InternalProcessGiftBalanceTransactionWithEmvData));
						LogMessage($"{declinedMsg}", nameof(InternalProcessGiftBalanceTransactionWithEmvData));

						return restServiceResult.CreateServiceErrorResultWithRefNum<CreateTransactionDto, GiftBalanceTransaction>(declinedMsg);
					}
					else if (restServiceResult.Data.IsError(out string errorMsg))
					{
						LogMessage("Response is in error state.", nameof(InternalProcessGiftBalanceTransactionWithEmvData));
						LogMessage($"{errorMsg}", nameof(InternalProcessGiftBalanceTransactionWithEmvData));

						return restServiceResult.CreateServiceErrorResultWithRefNum<CreateTransactionDto, GiftBalanceTransaction>(errorMsg);
					}
				}
				else if (restResult.IsNoInternetException())
				{
					return ServiceResult<GiftBalanceTransaction>.NoInternetConnection(null);
				}
			}

			if (restServiceResult?.Exception != null)
			{
				LogMessage($"General error - {restServiceResult.Exception.Message}", nameof(InternalProcessGiftBalanceTransactionWithEmvData));
			}

			LogMessage("End", nameof(InternalProcessGiftBalanceTransactionWithEmvData));

			return restServiceResult.CreateServiceErrorResultWithRefNum<CreateTransactionDto, GiftBalanceTransaction>(restServiceResult?.Data?.xError);
		}

		/// <summary>
		/// Shared by the token sale, credit, refund, auth-only, gift redeem, gift issue, check sale
		/// and save calls. args must not be null, because Token is read from it directly.
		/// </summary>
		private ServiceResult<Transaction> ProcessTransactionWithToken(ITokenTransactionArgs args, CommandType command)
		{
			LogMessage("Start with token", nameof(ProcessTransactionWithToken));

			string xPrincipalKey = GetSelectedPrincipalKey();
			Token xToken = args.Token;

			var defaults = new TransactionOptions(xPrincipalKey, xToken, args?.ChargeAmount ?? 0d, Commands.ConvertFromTypeToCommand(command), args);

			return ExecuteProcessTransaction<Transaction>(defaults, args);
		}

		/// <summary>
		/// Blocks on the async principal lookup so that the synchronous transaction paths can use
		/// it. A null principal throws when Key is read.
		/// </summary>
		private string GetSelectedPrincipalKey()
		{
			return principalService.GetSelectedPrincipalAsync().GetAwaiter().GetResult().Key;
		}

		/// <summary>
		/// Void, capture and the reference-number refund come here. The reference number replaces
		/// card data and no amount is passed.
		/// </summary>
		private ServiceResult<T> ProcessTransactionWithReferenceNumber<T>(IReferenceNumberTransactionArgs args, CommandType command) where T : TransactionBase
		{
			LogMessage("Start with reference number", nameof(ProcessTransactionWithReferenceNumber));

			TransactionOptions defaults = new TransactionOptions(GetSelectedPrincipalKey(), args.ReferenceNumber, Commands.ConvertFromTypeToCommand(command), args);

			return ExecuteProcessTransaction<T>(defaults, args);
		}

		/// <summary>
		/// Keyed-card path for sale, credit, refund, auth-only, gift and save calls. It always
		/// supplies its own result handler, so ExecuteProcessTransaction skips its built-in state
		/// checks. Declined and error replies both become Failure carrying the mapped model, with
		/// no message text passed.
		/// </summary>
		private ServiceResult<T> ProcessTransactionWithCardNumber<T>(ICardNumberTransactionArgs args, CommandType command) where T : TransactionBase
		{
			LogMessage("Start with card number", nameof(ProcessTransactionWithCardNumber));

			var amount = args?.ChargeAmount ?? 0d;
			// A gift balance inquiry sends 0 whatever amount the caller set.
			if (command == CommandType.GiftBalance)
				amount = 0;

			string xPrincipalKey = GetSelectedPrincipalKey();
			// The card number is cleaned of its formatting. A missing expiration date becomes
			// default(DateTime) before it is wrapped in ExpirationDate.
			string xCardNumber = CreditCard.CleanFormattedCardNumber(args?.CardNumber);
			var defaults = new TransactionOptions(xPrincipalKey, xCardNumber, new ExpirationDate(args?.ExpirationDate ?? new DateTime()), Commands.ConvertFromTypeToCommand(command), amount, args);

			Func<RestResult<string>, ServiceResult<T>> externalResultHandler = null;
			// Always true, so the handler below is always assigned.
			var useDefaultReturnHandler = true;
			if (useDefaultReturnHandler)
			{
				externalResultHandler = (restResult) =>
				{
					// No-internet becomes a synthetic DTO with error code "-1", mapped to T and
					// returned as Failure, so callers still receive a model.
					if (restResult.IsNoInternetException())
					{
						var failDto = new CreateTransactionDto { xErrorCode = "-1", xError = "No internet connection" };
						var failObj = this.mapper.Map<T>(failDto);

						return ServiceResult<T>.Failure(failObj);
					}
					else
					{
						// Every other outcome, failed HTTP results included, is parsed and mapped,
						// and it counts as Success only when approved.
						var parsedResult = restResult?.Data.Parse<CreateTransactionDto>();

						var res = this.mapper.Map<T>(parsedResult.Data);

						if (parsedResult.Data.IsApproved())
						{
							return ServiceResult<T>.Success(res);
						}
						else
						{
							return ServiceResult<T>.Failure(res);
						}
					}
				};
			}

			return ExecuteProcessTransaction<T>(defaults, args, externalResultHandler);
		}

		/// <summary>
		/// Common tail for the token, reference-number, check, card-number and post-auth paths. It
		/// builds the four option groups from args, merges them with defaults and posts to the
		/// gateway. It then either hands the raw reply to resultHandler or runs the same approved,
		/// declined and error sorting as the card-data paths.
		/// </summary>
		private ServiceResult<T> ExecuteProcessTransaction<T>(TransactionOptions defaults, IBaseTransactionArgs args, Func<RestResult<string>, ServiceResult<T>> resultHandler = null) where T : TransactionBase
		{
			//merge obj's
			var billingOptions = TransactionBillingOptions.FillWith(args);
			var shippingOptions = TransactionShippingOptions.FillWith(args);
			var detailsOptions = TransactionDetailsOptions.FillWith(args);
			var customFieldsOptions = TransactionCustomFieldsOptions.FillWith(args);

			LogMessage($"Args - {SerializeData(new { billingOptions, shippingOptions, detailsOptions, customFieldsOptions, defaults })}", nameof(ExecuteProcessTransaction));

			RestResult<CreateTransactionDto> restServiceResult = null;

			//send and parse http request
			if (TryMergeOptions(out ICollection<KeyValuePair<string, string>> mergedOptions, defaults, detailsOptions, billingOptions, shippingOptions, customFieldsOptions))
			{
				LogMessage($"Invoking http endpoint {Gateway} with options: {SerializeData(mergedOptions)}", nameof(ExecuteProcessTransaction));
				RestResult<string> restResult = ExecuteHttpRequest(Gateway, mergedOptions);

				// The handler receives every HTTP outcome, failed ones included, and its result is
				// returned without further checks.
				if (resultHandler != null)
				{//bypass in case of external override
					LogMessage("ExecuteProcessTransaction - available external result handler; delegating...", nameof(ExecuteProcessTransaction));
					return resultHandler(restResult);
				}
				else
				{
					if (restResult.IsSuccessful)
					{
						LogMessage($"Gateway RESPONSE is: {SerializeData(restResult)}", nameof(ExecuteProcessTransaction));
						LogMessage($"Parsing results", nameof(ExecuteProcessTransaction));
						restServiceResult = restResult?.Data.Parse<CreateTransactionDto>();

						if (restServiceResult.Data.IsApproved())
						{
							LogMessage("Transaction is approved.", nameof(ExecuteProcessTransaction));
							var serviceModel = mapper.Map<T>(restServiceResult.Data);

							return ServiceResult<T>.Success(serviceModel);
						}
						else if (restServiceResult.Data.IsDeclined(out string declinedState))
						{
							LogMessage("Transaction is declined", nameof(ExecuteProcessTransaction));
							LogMessage($"{declinedState}", nameof(ExecuteProcessTransaction));

							return restServiceResult.CreateServiceErrorResultWithRefNum<CreateTransactionDto, T>(declinedState);
						}
						else if (restServiceResult.Data.IsError(out string errorState))
						{
							LogMessage("Response is in error state.", nameof(ExecuteProcessTransaction));
							LogMessage($"{errorState}", nameof(ExecuteProcessTransaction));

							return restServiceResult.CreateServiceErrorResultWithRefNum<CreateTransactionDto, T>(errorState);
						}
					}
					else if (restResult.IsNoInternetException())
					{
						return ServiceResult<T>.NoInternetConnection(null);
					}
				}
			}

			if (restServiceResult?.Exception != null)
			{
				LogMessage($"General error - {restServiceResult.Exception.Message}", nameof(ExecuteProcessTransaction));
			}

			LogMessage("End", nameof(ExecuteProcessTransaction));

			return restServiceResult.CreateServiceErrorResultWithRefNum<CreateTransactionDto, T>(restServiceResult?.Data?.xError);
		}

		/// <summary>
		/// Every logged request or reply payload is serialized here with SecureDataExtesnion's
		/// serializer settings.
		/// </summary>
		private string SerializeData(object p)
		{
			return JsonConvert.SerializeObject(p, SecureDataExtesnion.SecureDataJsonSerializerSettings);
		}

		/// <summary>
		/// Deep-link card-number variant. The principal key comes from args rather than the
		/// selected principal. GiftBalanceTransaction replies parse as
		/// CreateGIftBalanceTransactionDto, and any other T parses as CreateTransactionDto.
		/// </summary>
		public ServiceResult<T> ProcessDeepLinkTransaction<T>(IDeepLinkCardNumberTransactionArgs args, CommandType command) where T : DeepLinkTransaction
		{
			var transactionOptions = CreateDeepLinkCardNumberOptions(args, command);

			if (typeof(T) == typeof(GiftBalanceTransaction))
			{
				return ExecuteProcessDeepLinkTransaction<T, CreateGIftBalanceTransactionDto>(transactionOptions, args);
			}
			else
			{
				return ExecuteProcessDeepLinkTransaction<T, CreateTransactionDto>(transactionOptions, args);
			}
		}

		/// <summary>
		/// EMV overload: the TLV tags replace the card number, with the same DTO choice by T.
		/// </summary>
		public ServiceResult<T> ProcessDeepLinkTransaction<T>(IDeepLinkCardNumberTransactionArgs args, IEmvTransactionArgs emvArgs, CommandType command) where T : DeepLinkTransaction
		{
			var transactionOptions = CreateDeepLinkEMVCardNumberOptions(args, emvArgs, command);

			if (typeof(T) == typeof(GiftBalanceTransaction))
			{
				return ExecuteProcessDeepLinkTransaction<T, CreateGIftBalanceTransactionDto>(transactionOptions, args);
			}
			else
			{
				return ExecuteProcessDeepLinkTransaction<T, CreateTransactionDto>(transactionOptions, args);
			}
		}

		/// <summary>
		/// MSR overload: the swiped text replaces the card number, with the same DTO choice by T.
		/// </summary>
		public ServiceResult<T> ProcessDeepLinkTransaction<T>(IDeepLinkCardNumberTransactionArgs args, IMsrTransactionArgs msrArgs, CommandType command) where T : DeepLinkTransaction
		{
			var transactionOptions = CreateDeepLinkMSRCardNumberOptions(args, msrArgs, command);

			if (typeof(T) == typeof(GiftBalanceTransaction))
			{
				return ExecuteProcessDeepLinkTransaction<T, CreateGIftBalanceTransactionDto>(transactionOptions, args);
			}
			else
			{
				return ExecuteProcessDeepLinkTransaction<T, CreateTransactionDto>(transactionOptions, args);
			}
		}

		/// <summary>
		/// Unlike ExecuteProcessTransaction, this does not check IsSuccessful; every reply other
		/// than no-internet is parsed and mapped. Approved, declined and error results all carry
		/// the raw reply text in RedirectUrlKeyValuePairsPayload. No-internet becomes a Failure
		/// with the standard no-internet message rather than a NoInternetConnection result.
		/// </summary>
		private ServiceResult<T> ExecuteProcessDeepLinkTransaction<T, U>(TransactionOptions defaults, IBaseTransactionArgs args)
			where T : DeepLinkTransaction
			where U : CreateTransactionDtoBase
		{
			LogMessage("Start with card number - deep link", nameof(ExecuteProcessDeepLinkTransaction));

			//merge obj's
			var billingOptions = TransactionBillingOptions.FillWith(args);
			var shippingOptions = TransactionShippingOptions.FillWith(args);
			var detailsOptions = TransactionDetailsOptions.FillWith(args);
			var customFieldsOptions = TransactionCustomFieldsOptions.FillWith(args);

			LogMessage($"Args - {SerializeData(new { billingOptions, shippingOptions, detailsOptions, customFieldsOptions, defaults })}", nameof(ExecuteProcessDeepLinkTransaction));

			RestResult<U> restServiceResult = null;

			//send and parse http request
			if (TryMergeOptions(out ICollection<KeyValuePair<string, string>> mergedOptions, defaults, detailsOptions, billingOptions, shippingOptions, customFieldsOptions))
			{
				LogMessage($"Invoking http endpoint {Gateway} with options: {SerializeData(mergedOptions)}", nameof(ExecuteProcessDeepLinkTransaction));
				RestResult<string> restResult = ExecuteHttpRequest(Gateway, mergedOptions);

				LogMessage($"Gateway RESPONSE is: {SerializeData(restResult)}", nameof(ExecuteProcessDeepLinkTransaction));
				LogMessage($"Parsing results", nameof(ExecuteProcessDeepLinkTransaction));

				if (restResult.IsNoInternetException())
				{
					return ServiceResult<T>.Failure(ServiceError.NoInternetConnectionMessage());
				}

				string payload = restResult?.Data;
				restServiceResult = payload.Parse<U>();

				// Mapping happens before the state checks, so every outcome below returns the same
				// model.
				var serviceModel = mapper.Map<T>(restServiceResult.Data);

				if (restServiceResult.Data.IsApproved())
				{
					LogMessage("Transaction is successful.", nameof(ExecuteProcessDeepLinkTransaction));
					serviceModel.RedirectUrlKeyValuePairsPayload = payload;

					return ServiceResult<T>.Success(serviceModel);
				}
				if (restServiceResult.Data.IsDeclined(out string declinedState))
				{
					LogMessage("Transaction is declined.", nameof(ExecuteProcessDeepLinkTransaction));
					serviceModel.RedirectUrlKeyValuePairsPayload = payload;

					return ServiceResult<T>.Failure(serviceModel, declinedState);
				}
				if (restServiceResult.Data.IsError(out string errorState))
				{
					LogMessage("Transaction is in error.", nameof(ExecuteProcessDeepLinkTransaction));
					serviceModel.RedirectUrlKeyValuePairsPayload = payload;

					return ServiceResult<T>.Failure(serviceModel, errorState);
				}
			}

			if (restServiceResult?.Exception != null)
			{
				LogMessage($"General error - {restServiceResult.Exception.Message}", nameof(ExecuteProcessDeepLinkTransaction));
			}

			LogMessage("End", nameof(ExecuteProcessDeepLinkTransaction));

			// Reached after a failed merge or a reply in none of the three states. No message is
			// passed here.
			return restServiceResult.CreateServiceErrorResultWithRefNum<U, T>();
		}

		/// <summary>
		/// args is read directly for PrincipalxKey, so it must not be null. The card number is
		/// cleaned and a missing expiry becomes default(DateTime), as on the keyed-card path.
		/// </summary>
		private BelviLix.Domain.Transactions.TransactionOptions CreateDeepLinkCardNumberOptions(IDeepLinkCardNumberTransactionArgs args, CommandType command)
		{
			string xPrincipalKey = args.PrincipalxKey;
			string xCardNumber = CreditCard.CleanFormattedCardNumber(args?.CardNumber);

			return new TransactionOptions(xPrincipalKey, xCardNumber, new ExpirationDate(args?.ExpirationDate ?? new DateTime()), Commands.ConvertFromTypeToCommand(command), args?.ChargeAmount ?? 0d, args);
		}

		/// <summary>
		/// Builds deep-link options from the packed TLV tags, using the key from args.
		/// </summary>
		private BelviLix.Domain.Transactions.TransactionOptions CreateDeepLinkEMVCardNumberOptions(IDeepLinkCardNumberTransactionArgs args, IEmvTransactionArgs emvArgs, CommandType command)
		{
			double amount = args?.ChargeAmount ?? 0d;
			Commands xCommand = Commands.ConvertFromTypeToCommand(command);
			string tlvTags = PackAllTLVTags(emvArgs);

			Magstripe emvData = new Magstripe(tlvTags);

			return new TransactionOptions(args.PrincipalxKey, emvData, amount, xCommand, args);
		}

		/// <summary>
		/// Builds deep-link options from the swiped text, using the key from args.
		/// </summary>
		private BelviLix.Domain.Transactions.TransactionOptions CreateDeepLinkMSRCardNumberOptions(IDeepLinkCardNumberTransactionArgs args, IMsrTransactionArgs msrArgs, CommandType command)
		{
			double amount = args?.ChargeAmount ?? 0d;
			Commands xCommand = Commands.ConvertFromTypeToCommand(command);
			Magstripe magstripe = ConstructMSRMagstripe(msrArgs);

			return new TransactionOptions(args.PrincipalxKey, magstripe, amount, xCommand, args);
		}

		#region Transaction with msr, emv, check & more alternate ways

		/// <summary>
		/// A card-number refund is sent as Credit, the same command as
		/// CreateCreditTransactionWithCardNumber.
		/// </summary>
		public ServiceResult<Transaction> CreateRefundTransactionWithCardNumber(ICardNumberTransactionArgs args)
		{
			LogMessage("Start refund transaction with card number", nameof(CreateRefundTransactionWithCardNumber));

			return ProcessTransactionWithCardNumber<Transaction>(args, CommandType.Credit);
		}

		/// <summary>
		/// A reference-number refund is sent with VoidReferenceNumber rather than a refund command.
		/// </summary>
		public ServiceResult<Transaction> CreateRefundTransactionWithReferenceNumber(IReferenceNumberTransactionArgs args)
		{
			LogMessage("Start refund transaction", nameof(CreateRefundTransactionWithReferenceNumber));
			return ProcessTransactionWithReferenceNumber<Transaction>(args, CommandType.VoidReferenceNumber);
		}

		public ServiceResult<Transaction> CreateSaleTransactionWithCardNumber(ICardNumberTransactionArgs args)
		{
			return ProcessTransactionWithCardNumber<Transaction>(args, CommandType.Sale);
		}

		public ServiceResult<Transaction> CreateCreditTransactionWithCardNumber(ICardNumberTransactionArgs args)
		{
			return ProcessTransactionWithCardNumber<Transaction>(args, CommandType.Credit);
		}

		public ServiceResult<Transaction> AuthOnlyTransactionWithCardNumber(ICardNumberTransactionArgs args)
		{
			return ProcessTransactionWithCardNumber<Transaction>(args, CommandType.AuthOnly);
		}

		public ServiceResult<Transaction> GiftRedeemTransactionWithCardNumber(ICardNumberTransactionArgs args)
		{
			return ProcessTransactionWithCardNumber<Transaction>(args, CommandType.GiftRedeem);
		}

		public ServiceResult<GiftBalanceTransaction> CreateGiftBalanceTransactionWithCardNumber(ICardNumberTransactionArgs args)
		{
			return ProcessTransactionWithCardNumber<GiftBalanceTransaction>(args, CommandType.GiftBalance);
		}

		public ServiceResult<Transaction> CreateGiftIssueTransactionWithCardNumber(ICardNumberTransactionArgs args)
		{
			return ProcessTransactionWithCardNumber<Transaction>(args, CommandType.GiftIssue);
		}

		public ServiceResult<Transaction> CreateSaleTransactionWithToken(ITokenTransactionArgs args)
		{
			return ProcessTransactionWithToken(args, CommandType.Sale);
		}

		public ServiceResult<Transaction> CreateCreditTransactionWithToken(ITokenTransactionArgs args)
		{
			return ProcessTransactionWithToken(args, CommandType.Credit);
		}

		public ServiceResult<Transaction> AuthOnlyTransactionWithToken(ITokenTransactionArgs args)
		{
			return ProcessTransactionWithToken(args, CommandType.AuthOnly);
		}

		public ServiceResult<Transaction> GiftRedeemTransaction(ITokenTransactionArgs args)
		{
			return ProcessTransactionWithToken(args, CommandType.GiftRedeem);
		}

		public ServiceResult<Transaction> GiftIssueTransaction(ITokenTransactionArgs args)
		{
			return ProcessTransactionWithToken(args, CommandType.GiftIssue);
		}

		/// <summary>
		/// A token refund is also sent as Credit.
		/// </summary>
		public ServiceResult<Transaction> CreateRefundTransactionWithToken(ITokenTransactionArgs args)
		{
			LogMessage("Start refund transaction with token", nameof(CreateRefundTransactionWithToken));
			return ProcessTransactionWithToken(args, CommandType.Credit);
		}

		public ServiceResult<Transaction> GiftRedeemTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs)
		{
			return InternalProcessTransactionWithEmvData(args, CommandType.GiftRedeem, emvArgs);
		}

		public ServiceResult<Transaction> GiftRedeemTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs)
		{
			return InternalProcessTransactionWithMsrData(args, CommandType.GiftRedeem, msrArgs);
		}

		public ServiceResult<Transaction> CreateSaleTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs)
		{
			return InternalProcessTransactionWithMsrData(args, CommandType.Sale, msrArgs);
		}

		public ServiceResult<Transaction> CreateSaleTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs)
		{
			return InternalProcessTransactionWithEmvData(args, CommandType.Sale, emvArgs);
		}

		public Task<ServiceResult<Transaction>> ProcessInScopeTransactionAsync(string payload, ISDKTransactionArgs args)
		{
			// The vendor's args (an Objective-C object on iOS, which refers to itself) are copied
			// into plain ones, which the request log can serialize.
			var plainArgs = new SDKTransactionArgs();
			// Properties come from ISDKTransactionArgs and every interface it extends. Only
			// writable ones are copied, so members without setters keep plainArgs' defaults.
			foreach (var property in typeof(ISDKTransactionArgs).GetInterfaces().Append(typeof(ISDKTransactionArgs)).SelectMany(i => i.GetProperties()).Where(p => p.CanWrite))
				property.SetValue(plainArgs, property.GetValue(args));
			// The sale runs on a thread-pool thread, with payload as the swiped text, so its
			// blocking calls stay off the caller's thread.
			return Task.Run(() => CreateSaleTransaction(plainArgs, new MsrCardReaderEventArgs(args.UserDevice) { xMagstripeArgument = payload }));
		}

		public ServiceResult<Transaction> CreateCreditTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs)
		{
			return InternalProcessTransactionWithMsrData(args, CommandType.Credit, msrArgs);
		}

		public ServiceResult<Transaction> CreateCreditTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs)
		{
			return InternalProcessTransactionWithEmvData(args, CommandType.Credit, emvArgs);
		}

		public ServiceResult<Transaction> AuthOnlyTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs)
		{
			return InternalProcessTransactionWithMsrData(args, CommandType.AuthOnly, msrArgs);
		}

		public ServiceResult<Transaction> AuthOnlyTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs)
		{
			return InternalProcessTransactionWithEmvData(args, CommandType.AuthOnly, emvArgs);
		}

		public ServiceResult<Transaction> CreateSaleTransactionWithCheck(ICheckTransactionArgs args)
		{
			return InternalProcessCheckTransaction(args, CommandType.CheckSale);
		}

		public ServiceResult<Transaction> CreateSaveTransactionWithCheck(ICheckTransactionArgs args)
		{
			return InternalProcessCheckTransaction(args, CommandType.CheckSave);
		}

		public ServiceResult<Transaction> CreateCheckSaleTransactionWithToken(ITokenTransactionArgs args)
		{
			return ProcessTransactionWithToken(args, CommandType.CheckSale);
		}

		public ServiceResult<GiftBalanceTransaction> GiftBalanceTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs)
		{
			return InternalProcessGiftBalanceTransactionWithEmvData(args, emvArgs);
		}

		public ServiceResult<GiftBalanceTransaction> GiftBalanceTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs)
		{
			return InternalProcessGiftBalanceTransactionWithMsrData(args, msrArgs);
		}

		public ServiceResult<Transaction> GiftIssueTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs)
		{
			return InternalProcessTransactionWithMsrData(args, CommandType.GiftIssue, msrArgs);
		}

		public ServiceResult<Transaction> GiftIssueTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs)
		{
			return InternalProcessTransactionWithEmvData(args, CommandType.GiftIssue, emvArgs);
		}

		public ServiceResult<Transaction> CreateVoidTransactionWithReferenceNumber(IReferenceNumberTransactionArgs args)
		{
			return ProcessTransactionWithReferenceNumber<Transaction>(args, CommandType.Void);
		}

		public ServiceResult<Transaction> CreateCaptureTransactionWithReferenceNumber(IReferenceNumberTransactionArgs args)
		{
			return ProcessTransactionWithReferenceNumber<Transaction>(args, CommandType.Capture);
		}

		#endregion Transaction with msr, emv, check & more alternate ways

		#region HistoryDateCalculation

		/// <summary>
		/// Scans every item once, parsing EnteredDate with the invariant culture. It returns the
		/// oldest date and the RefNums of all items on exactly that date, and an empty list gives a
		/// null date with an empty list. For example, 10:00 (A), 09:00 (B), 09:00 (C) gives 09:00
		/// with B and C.
		/// </summary>
		private Tuple<DateTime?, ICollection<string>> GetMinDateFromData(ICollection<SingleTransactionHistory> historyItems)
		{
			DateTime? minDate = null;
			ICollection<string> listOfRecordsOnFirstIntersectingDate = new List<string>();

			foreach (var item in historyItems)
			{
				DateTime itemDate = DateTime.Parse(item.EnteredDate, CultureInfo.InvariantCulture);

				if (minDate == null)
				{
					minDate = itemDate;
					listOfRecordsOnFirstIntersectingDate.Add(item.RefNum);
				}
				else if (itemDate < minDate)
				{
					minDate = itemDate;
					listOfRecordsOnFirstIntersectingDate = new List<string>();
					listOfRecordsOnFirstIntersectingDate.Add(item.RefNum);
				}
				else if (itemDate == minDate)
				{
					listOfRecordsOnFirstIntersectingDate.Add(item.RefNum);
				}
			}

			return new Tuple<DateTime?, ICollection<string>>(minDate, listOfRecordsOnFirstIntersectingDate);
		}

		/// <summary>
		/// Keeps beginDate and sets the new end one second after the oldest entry, so the next
		/// window still includes that second. For example, an oldest entry at 09:00:00 gives an end
		/// of 09:00:01, and no items gives a null end.
		/// </summary>
		private Tuple<DateTime?, DateTime?, ICollection<string>> GetNewStartEndDates(DateTime beginDate, ICollection<SingleTransactionHistory> historyItems)
		{
			var (minDate, listOfRecordsOnFirstIntersectingDate) = GetMinDateFromData(historyItems);

			if (minDate != null)
				minDate = minDate.Value.AddSeconds(1);

			return new Tuple<DateTime?, DateTime?, ICollection<string>>(beginDate, minDate, listOfRecordsOnFirstIntersectingDate);
		}

#pragma warning disable CS1998 // Async method lacks 'await' operators and will run synchronously
		private async Task<ICollection<TransactionHistory>> FilterTransactionsAll(TransactionHistoryOptions options)
#pragma warning restore CS1998 // Async method lacks 'await' operators and will run synchronously
		{
			var finalResult = new List<Transaction>();

			if (!IsDateRangeGreaterThanMaxApiDays(options))
			{
				RestResult<string> restResult = null;
				try
				{
					restResult = Task.Run(async () => await httpService.PostAsync<string>(ReportEndpoint, "", options)).ConfigureAwait(false).GetAwaiter().GetResult();
					LogMessage($"Gateway RESPONSE is: {SerializeData(restResult)}", nameof(FilterTransactionsAll));
				}
				catch (Exception ex)
				{
					LogMessage($"Async background called synchrounously resulted in exception", nameof(FilterTransactionsAll));
					LogError(ex, nameof(FilterTransactionsAll));
				}

				LogMessage($"Parsing results", nameof(FilterTransactionsAll));
			}

			return null;
		}

		private bool IsDateRangeGreaterThanMaxApiDays(TransactionHistoryOptions options)
		{
			return false;
		}

		#endregion HistoryDateCalculation

		/// <summary>
		/// Sends the reference number together with the description, order id and three custom
		/// fields when args is given. A null args adjusts with only the key and the reference
		/// number.
		/// </summary>
		public async Task<ServiceResult> CreateAdjustTransaction(double referenceNumber, IAdjustTransactionArgs args)
		{
			var principal = await principalService.GetSelectedPrincipalAsync();
			var principalKey = principal.Key;
			AdjustTransactionOptions options = new AdjustTransactionOptions(principalKey, referenceNumber);

			if (args != null)
			{
				options.Description = args.Description;
				options.OrderId = args.OrderId;
				options.Custom01 = args.Custom01;
				options.Custom02 = args.Custom02;
				options.Custom03 = args.Custom03;
			}

			RestResult<string> response = ExecuteHttpRequest(Gateway, options);

			// The reply body is not parsed; any successful HTTP result returns Success.
			if (response.IsSuccessful)
			{
				return ServiceResult.Success();
			}
			else if (response.IsNoInternetException())
			{
				return ServiceResult.NoInternetConnection(null);
			}
			else
			{
				return ServiceResult.GenericMessageFailure();
			}
		}

		/// <summary>
		/// Each access builds a new, empty args object, so callers fill and pass their own
		/// instance.
		/// </summary>
		IAdjustTransactionArgs ITransactionService.AdjustTransactionArgs => new AdjustTransactionArgs();
		ICardNumberTransactionArgs ITransactionService.CardNumberTransactionArgs => new CardNumberTransactionArgs();
		IDeepLinkCardNumberTransactionArgs ITransactionService.DeepLinkCardNumberTransactionArgs => new DeepLinkCardNumberTransactionArgs();
		IBaseTransactionArgs ITransactionService.BaseTransactionArgs => new TransactionBaseArgs();
		ITokenTransactionArgs ITransactionService.TokenTransactionArgs => new TokenTransactionArgs();
		ICheckTransactionArgs ITransactionService.CheckTransactionArgs => new CheckTransactionArgs();
		ISDKTransactionArgs ITransactionService.SDKTransactionArgs => new SDKTransactionArgs();
		IReferenceNumberTransactionArgs ITransactionService.ReferenceNumberTransactionArgs => new ReferenceNumberTransactionArgs();

		/// <summary>
		/// Posts the signature bytes for a reference number. An approved reply returns Success, and
		/// a failed parse returns an error result with the reply's reference number. A parsed reply
		/// that is not approved, or an HTTP failure other than no-internet, ends with the fixed
		/// signature failure message.
		/// </summary>
		public async Task<ServiceResult> CaptureSignature(byte[] signatureBytes, double refNum)
		{
			var xKey = (await principalService.GetSelectedPrincipalAsync()).Key;
			var opts = new CaptureSignatureOptions(xKey, refNum, signatureBytes);
			var restResult = this.ExecuteHttpRequest(Gateway, opts);

			if (restResult.IsSuccessful)
			{
				var parsed = restResult.Data.Parse();
				if (parsed.IsSuccessful)
				{
					if (parsed.Data.IsApproved())
					{
						return ServiceResult.Success();
					}
				}
				else
				{
					return parsed.CreateServiceErrorResultWithRefNum();
				}
			}
			else if (restResult.IsNoInternetException())
			{
				return ServiceResult.NoInternetConnection(null);
			}

			return ServiceResult.Failure("Error while capturing the signature");
		}

		/// <summary>
		/// Returns a new filter on every access.
		/// </summary>
		public ITransactionHistoryFilter TransactionHistoryFilter => new TransactionHistoryFilter();

		/// <summary>
		/// Same blocking pattern as ExecuteTransactionHistoryRequest, but without cancellation.
		/// Returns a failed result carrying the exception when the POST throws, instead of throwing.
		/// </summary>
		private RestResult<string> ExecuteHttpRequest(string url, object options)
		{
			RestResult<string> response = null;
			// Task.Run moves the POST to the thread pool before blocking. Every gateway and report
			// call except the history requests goes through here, always form-url-encoded, with no
			// headers and no cancellation.
			try
			{
				//calling async stuff in sync way, NEVER TO RUN
				response = Task.Run(
						async () => await this.httpService.PostAsync<string>(
							url: url,
							path: "",
							data: options,
							headers: null,
							contentType: BelviLix.Mobile.Data.Http.ContentType.FormUrlEncoded,
							cancellationToken: CancellationToken.None
							)
						)
					.ConfigureAwait(false).GetAwaiter().GetResult();
			}
			catch (Exception e)
			{
				LogMessage($"Async background called synchrounously resulted in exception", nameof(ExecuteHttpRequest));
				LogError(e, nameof(ExecuteHttpRequest));
				response = RestResult<string>.Failure(e);
			}
			return response;
		}

		public ServiceResult<Transaction> CreateCaptureTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs)
		{
			return InternalProcessTransactionWithMsrData(args, CommandType.Capture, msrArgs);
		}

		public ServiceResult<Transaction> CreateCaptureTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs)
		{
			return InternalProcessTransactionWithEmvData(args, CommandType.Capture, emvArgs);
		}

		/// <summary>
		/// Fetches up to 3 entries for one customer from the last 30 days and never pages. It uses
		/// a fresh token, so it cannot be cancelled.
		/// </summary>
		public async Task<ServiceResult<LastHistoryRequest>> GetTransactionsForCustomer(string customerId)
		{
			TimeSpan endTimespan = new TimeSpan(23, 59, 59);
			TimeSpan beginTimespan = new TimeSpan(0, 0, 0);
			// For example, 14:00 on day D gives D-30 00:00:00 to D 23:59:59 once both ends are
			// rounded.
			DateTime beginDate = DateTime.Now.AddDays(-30);
			beginDate = beginDate.Date + beginTimespan;
			DateTime endDate = DateTime.Now;
			endDate = endDate.Date + endTimespan;
			var principal = await principalService.GetSelectedPrincipalAsync();
			var options = optionsFactory.CreateAllTransactionsOptions(principal.Key, beginDate, endDate, 3, BelviLix.Domain.Models.TransactionHistoryOptionsRequestConstructor.TransactionFieldsCSV);
			// The customer filter uses the same "a=" prefix that ApplyHistoryFilter adds to
			// Custom01.
			options.Add("xCustom01", "a=" + customerId);

			var token = new CancellationToken();
			var restResult = await FilterTransactionsRequest(options, token, false);

			if (restResult.IsSuccessful)
			{
				var recordsReturned = restResult.Data.xRecordsReturned;
				var maxRecords = restResult.Data.xReportingMaxTransactions;
				// True when exactly the requested maximum came back. For example, 3 returned with
				// a maximum of 3 gives true.
				var hasMoreRecords = recordsReturned == maxRecords;

				var domainModels = restResult.Data.xReportData.Select(restModel => TransactionHistory.MapRESTModel(restModel)).ToList();
				var newSnapshot = new LastHistoryRequest(domainModels, beginDate, endDate, hasMoreRecords, restResult.Data.RefNum);

				return ServiceResult<LastHistoryRequest>.Success(newSnapshot);
			}
			else
			{
				if (restResult.IsNoInternetException())
				{
					return ServiceResult<LastHistoryRequest>.NoInternetConnection(null);
				}

				var msg = WebUtility.UrlDecode(restResult?.Data?.Error ?? "Unknown error occurred.");
				return restResult.CreateServiceErrorResultWithRefNum<TransactionHistoryResponse, LastHistoryRequest>(msg);
			}
		}

		public ServiceResult<Transaction> CreateSaveTransactionWithToken(ITokenTransactionArgs args)
		{
			return ProcessTransactionWithToken(args, CommandType.Save);
		}

		public ServiceResult<Transaction> CreateSaveTransactionWithCardNumber(ICardNumberTransactionArgs args)
		{
			return ProcessTransactionWithCardNumber<Transaction>(args, CommandType.Save);
		}

		/// <summary>
		/// Post-auth sends AuthOnlyAdjust with the user name, customer id, auth code and card data.
		/// </summary>
		public ServiceResult<Transaction> CreatePostAuthTransactionWithToken(ITokenTransactionArgs args)
		{
			return ProcessPostAuthTransactionWithToken(args, CommandType.AuthOnlyAdjust);
		}

		public ServiceResult<Transaction> CreatePostAuthTransactionWithCardNumber(ICardNumberTransactionArgs args)
		{
			return ProcessPostAuthTransactionWithCardNumber<Transaction>(args, CommandType.AuthOnlyAdjust);
		}

		/// <summary>
		/// args is read directly for UserName, CustomerId, Token and AuthCode, so it must not be
		/// null.
		/// </summary>
		private ServiceResult<Transaction> ProcessPostAuthTransactionWithToken(ITokenTransactionArgs args, CommandType command)
		{
			LogMessage("Start with token", nameof(ProcessPostAuthTransactionWithToken));

			var defaults = new TransactionOptions(
				GetSelectedPrincipalKey(),
				args.UserName,
				args.CustomerId, 
				args.Token, 
				new ExpirationDate(args?.ExpirationDate ?? new DateTime()), 
				Commands.ConvertFromTypeToCommand(command), 
				args?.ChargeAmount ?? 0d,
				args.AuthCode,
				args);

			return ExecuteProcessTransaction<Transaction>(defaults, args);
		}

		private ServiceResult<T> ProcessPostAuthTransactionWithCardNumber<T>(ICardNumberTransactionArgs args, CommandType command) where T : TransactionBase
		{
			LogMessage("Start with card number", nameof(ProcessPostAuthTransactionWithCardNumber));

			var defaults = new TransactionOptions(GetSelectedPrincipalKey(), args.UserName, args.CustomerId, args.CardNumber, new ExpirationDate(args?.ExpirationDate ?? new DateTime()), Commands.ConvertFromTypeToCommand(command), args?.ChargeAmount ?? 0d, args.AuthCode, args);

			return ExecuteProcessTransaction<T>(defaults, args);
		}

		/// <summary>
		/// Closes the batch with CCSettle. No-internet returns early. An error or declined reply
		/// becomes an error result carrying its reference number. Any exception is logged with its
		/// stack trace and ends in the generic failure.
		/// </summary>
		public async Task<ServiceResult<Mobile.Data.Dto.HttpRequest.BaseResponse>> SettleTransaction()
		{
			try
			{
				var principal = await principalService.GetSelectedPrincipalAsync();
				var options = new Models.BaseOptions(principal.Key, Commands.CCSettle);
				RestResult<string> restResult = this.ExecuteHttpRequest(Gateway, options);

				if (restResult.IsNoInternetException())
				{
					return ServiceResult<Mobile.Data.Dto.HttpRequest.BaseResponse>.NoInternetConnection(null);
				}

				var response = restResult?.Data.Parse();
				if (response.Data.IsError(out string error))
				{
					return response.CreateServiceErrorResultWithRefNum<BaseDto, Mobile.Data.Dto.HttpRequest.BaseResponse>(error);
				}
				else if (response.Data.IsDeclined(out string declined))
				{
					return response.CreateServiceErrorResultWithRefNum<BaseDto, Mobile.Data.Dto.HttpRequest.BaseResponse>(declined);
				}

				// Any reply state other than error or declined counts as settled, and its
				// reference number and result text are copied out.
				var baseResponse = new Mobile.Data.Dto.HttpRequest.BaseResponse();
				baseResponse.RefNum = response.Data.xRefNum;
				baseResponse.Result = response.Data.xResult;
				return ServiceResult<Mobile.Data.Dto.HttpRequest.BaseResponse>.Success(baseResponse);
			}
			catch (Exception e)
			{
				LogMessage("Close batch error - " + e.Message + ", trace - " + e.StackTrace, nameof(SettleTransaction));
			}
			return ServiceResult<Mobile.Data.Dto.HttpRequest.BaseResponse>.GenericMessageFailure();
		}
	}
}
