/*
 * Declares the contract for card, check and gift payment operations and for the history, receipt,
 * signature and settlement calls around them. Calls that build a transaction come in families
 * grouped by how the payment reaches the service: a keyed card number, a stored token, a check, a
 * reference number to an earlier transaction, or reader data passed as MSR or EMV overloads beside
 * base args. Args objects are exposed as properties whose types match the parameters of those
 * building calls. Building calls return a ServiceResult synchronously, while calls on an existing
 * transaction, history, receipts, settlement and device preferences return tasks.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
  public interface ITransactionService
  {
	  /// <summary>
	  /// Format provider for transaction amounts, exposed so callers that format or parse amounts
	  /// can share one provider.
	  /// </summary>
	  IFormatProvider TransactionAmountProvider
	  {
		  get;
	  }
	  /// <summary>
	  /// Each args property below has the type of a parameter on the matching building calls; for
	  /// example, CardNumberTransactionArgs fits CreateSaleTransactionWithCardNumber and
	  /// CreateRefundTransactionWithCardNumber.
	  /// </summary>
	  ICardNumberTransactionArgs CardNumberTransactionArgs
	  {
		  get;
	  }
	  ITokenTransactionArgs TokenTransactionArgs
	  {
		  get;
	  }
	  ICheckTransactionArgs CheckTransactionArgs
	  {
		  get;
	  }
	  IReferenceNumberTransactionArgs ReferenceNumberTransactionArgs
	  {
		  get;
	  }
	  IDeepLinkCardNumberTransactionArgs DeepLinkCardNumberTransactionArgs
	  {
		  get;
	  }
	  IBaseTransactionArgs BaseTransactionArgs
	  {
		  get;
	  }
	  ISDKTransactionArgs SDKTransactionArgs
	  {
		  get;
	  }
	  /// <summary>
	  /// Follows the Try pattern: both out dates are nullable, so a caller checks the returned bool
	  /// before using them.
	  /// </summary>
	  bool TryGetTodayDateWithRange(HistoryDate daysInPast, out DateTime? outBeginDate, out DateTime? outEndDate);
	  /// <summary>
	  /// The user's choice not to be shown the tap-to-phone explanation again, kept on the device.
	  /// </summary>
	  Task<bool> GetDontShowTapToPhoneAgain();
	  Task<bool> SetDontShowTapToPhoneAgain(bool dontShowAgain);
	  /// <summary>
	  /// The sale variants differ only in how the card reaches the service: keyed number, stored
	  /// token, or reader data through the MSR and EMV overloads that share base args.
	  /// </summary>
	  ServiceResult<Transaction> CreateSaleTransactionWithCardNumber(ICardNumberTransactionArgs args);
	  ServiceResult<Transaction> CreateSaleTransactionWithToken(ITokenTransactionArgs args);
	  ServiceResult<Transaction> CreateSaleTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs);
	  ServiceResult<Transaction> CreateSaleTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs);
	  /// <summary>
	  /// Void, adjust, refund, capture, receipt and signature calls act on an earlier transaction
	  /// named by its reference number and run asynchronously, unlike the building calls.
	  /// </summary>
	  Task<ServiceResult> VoidTransaction(string refNumber);
	  ServiceResult<Transaction> CreateRefundTransactionWithReferenceNumber(IReferenceNumberTransactionArgs args);
	  ServiceResult<Transaction> CreateRefundTransactionWithCardNumber(ICardNumberTransactionArgs args);
	  ServiceResult<Transaction> CreateRefundTransactionWithToken(ITokenTransactionArgs args);
	  Task<ServiceResult> CreateAdjustTransaction(double referenceNumber, IAdjustTransactionArgs adjustArgs);
	  Task<ServiceResult> RefundTransaction(double refNumber, double amount, string description,
		  string sendEmailReceipt);
	  /// <summary>
	  /// Capture hands back the resulting Transaction, while void, adjust and refund return only a
	  /// plain ServiceResult.
	  /// </summary>
	  Task<ServiceResult<Transaction>> CaptureTransaction(double refNumber, double amount, double tip, string invoice);
	  Task<ServiceResult> SendReceipt(string email, double refNumber);
	  /// <summary>
	  /// Args type accepted by CreateAdjustTransaction.
	  /// </summary>
	  IAdjustTransactionArgs AdjustTransactionArgs
	  {
		  get;
	  }
	  /// <summary>
	  /// Returns a LastHistoryRequest, the same type that is passed in as lastRequest; filter,
	  /// cancellation token and fields are optional, and maxRecords defaults to 20.
	  /// </summary>
	  Task<ServiceResult<LastHistoryRequest>> GetTransactionHistory(HistoryDate date, LastHistoryRequest lastRequest, ITransactionHistoryFilter filter = null, CancellationToken cancellationToken = default(CancellationToken),
		  int maxRecords = 20, string fields = null);
	  Task<ServiceResult<TransactionHistory>> GetTransactionDetails(double refNumber);
	  Task<ServiceResult<LastHistoryRequest>> GetTransactionsForCustomer(string customerId);
	  ITransactionHistoryFilter TransactionHistoryFilter
	  {
		  get;
	  }
	  /// <summary>
	  /// Converts a history record to the extended model without a Task, so no awaited call sits in
	  /// this path.
	  /// </summary>
	  TransactionExtended GetTransactionExtended(TransactionHistory domainModel);
	  Task<ServiceResult> CaptureSignature(byte[] signatureBytes, double refNum);
	  ServiceResult<Transaction> CreateSaleTransactionWithCheck(ICheckTransactionArgs args);
	  /// <summary>
	  /// Credit, auth-only and gift calls repeat the sale pattern of keyed, token, MSR and EMV
	  /// entry points.
	  /// </summary>
	  ServiceResult<Transaction> CreateCreditTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs);
	  ServiceResult<Transaction> CreateCreditTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs);
	  ServiceResult<Transaction> CreateCreditTransactionWithCardNumber(ICardNumberTransactionArgs args);
	  ServiceResult<Transaction> CreateCreditTransactionWithToken(ITokenTransactionArgs args);
	  ServiceResult<Transaction> AuthOnlyTransactionWithCardNumber(ICardNumberTransactionArgs args);
	  ServiceResult<Transaction> AuthOnlyTransactionWithToken(ITokenTransactionArgs args);
	  ServiceResult<Transaction> AuthOnlyTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs);
	  ServiceResult<Transaction> AuthOnlyTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs);
	  ServiceResult<Transaction> GiftRedeemTransactionWithCardNumber(ICardNumberTransactionArgs args);
	  ServiceResult<Transaction> GiftRedeemTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs);
	  ServiceResult<Transaction> GiftRedeemTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs);
	  /// <summary>
	  /// Gift balance calls return GiftBalanceTransaction rather than Transaction.
	  /// </summary>
	  ServiceResult<GiftBalanceTransaction> CreateGiftBalanceTransactionWithCardNumber(ICardNumberTransactionArgs args);
	  ServiceResult<GiftBalanceTransaction> GiftBalanceTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs);
	  ServiceResult<GiftBalanceTransaction> GiftBalanceTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs);
	  ServiceResult<Transaction> CreateGiftIssueTransactionWithCardNumber(ICardNumberTransactionArgs args);
	  ServiceResult<Transaction> GiftIssueTransaction(IBaseTransactionArgs args, IMsrTransactionArgs msrArgs);
	  ServiceResult<Transaction> GiftIssueTransaction(IBaseTransactionArgs args, IEmvTransactionArgs emvArgs);
	  ServiceResult<Transaction> CreateCheckSaleTransactionWithToken(ITokenTransactionArgs args);
	  ServiceResult<Transaction> CreateSaveTransactionWithCheck(ICheckTransactionArgs args);

	  /// <summary>
	  /// These build void and capture transactions synchronously from reference-number args, beside
	  /// the async VoidTransaction and CaptureTransaction above.
	  /// </summary>
	  ServiceResult<Transaction> CreateVoidTransactionWithReferenceNumber(IReferenceNumberTransactionArgs args);
	  ServiceResult<Transaction> CreateCaptureTransactionWithReferenceNumber(IReferenceNumberTransactionArgs args);
	  ServiceResult<Transaction> CreateSaveTransactionWithCardNumber(ICardNumberTransactionArgs args);
	  ServiceResult<Transaction> CreateSaveTransactionWithToken(ITokenTransactionArgs args);
	  ServiceResult<Transaction> CreatePostAuthTransactionWithCardNumber(ICardNumberTransactionArgs args);
	  ServiceResult<Transaction> CreatePostAuthTransactionWithToken(ITokenTransactionArgs args);
	  /// <summary>
	  /// Settlement takes no arguments, so which transactions it covers is set by the
	  /// implementation.
	  /// </summary>
	  Task<ServiceResult<BaseResponse>> SettleTransaction();

	  /// <summary>
	  /// Keeps the last transaction the newer keyed flow processed, with the amount it was shown with.
	  /// </summary>
	  Task SaveTransactionAsync(Transaction transaction, Amount amount);

	  /// <summary>
	  /// Logs an error thrown while a transaction was processed.
	  /// </summary>
	  void TrackTransactionError(Exception error);

	  /// <summary>
	  /// Generic over the DeepLinkTransaction subtype to return; every overload takes a CommandType
	  /// with the args, and the later two add EMV or MSR reader data.
	  /// </summary>
	  ServiceResult<T> ProcessDeepLinkTransaction<T>(IDeepLinkCardNumberTransactionArgs args, CommandType command)
		  where T : DeepLinkTransaction;
	  ServiceResult<T> ProcessDeepLinkTransaction<T>(IDeepLinkCardNumberTransactionArgs args, IEmvTransactionArgs emvArgs, CommandType command)
		  where T : DeepLinkTransaction;
	  ServiceResult<T> ProcessDeepLinkTransaction<T>(IDeepLinkCardNumberTransactionArgs args, IMsrTransactionArgs msrArgs, CommandType command)
		  where T : DeepLinkTransaction;
	  /// <summary>
	  /// The SDK custom UI's sale of a read card: the reader's payload (the magstripe text, or the
	  /// EMV TLV text) goes to the gateway's magstripe field.
	  /// </summary>
	  Task<ServiceResult<Transaction>> ProcessInScopeTransactionAsync(string payload, ISDKTransactionArgs args);
  }
}
