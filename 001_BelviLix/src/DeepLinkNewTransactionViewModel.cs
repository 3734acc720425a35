/*
 * Runs the new-transaction screen for a transaction started by a deep link. The constructor takes
 * the card-number arguments, processing type, form visibility and redirect URI, and keeps the
 * principal key from those arguments. Each card entry path (card number, MSR or EMV) writes that
 * key back onto the arguments and sends them to the transaction service with the command that
 * matches the transaction type. After processing, the processed view model gets a redirect URI
 * built from the stored URI and the transaction's key/value payload. On failure, pressing OK in
 * the error dialog opens that URI in the browser and then shows the logo page.
 */
using Acr.UserDialogs;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
	/// <summary>
	/// Most members below are overrides of base hooks. This class adds only the redirect URI, the
	/// principal key and the deep-link routing of each card entry path.
	/// </summary>
	public class DeepLinkNewTransactionViewModel : BaseNewTransactionViewModel
	{
		/// <summary>
		/// Returning true makes this screen skip the token clearing that the base does when the app
		/// comes back to the foreground.
		/// </summary>
		public override bool SkipTokenClearOnEnterForeground => true;

		public override bool IsEdit => base.IsEdit;

		/// <summary>
		/// The card-or-check selector is always hidden, so the screen is only used for card entry.
		/// </summary>
		public override bool CardOrCheckSelectorVisible => false;

		/// <summary>
		/// Both base constructor checks are turned off. The constructor body does its own checks
		/// instead: it rejects a None visibility and a blank principal key.
		/// </summary>
		protected override bool Ctor_ValidateFormVisibilityArgument => false;

		protected override bool Ctor_ValidateCreateArgsArgument => false;

		/// <summary>
		/// Applies the default visibility setup for whatever type the caller passed; nothing here
		/// depends on deep links.
		/// </summary>
		protected override void Ctor_FormVisibilitySetup(NewTransactionFormVisibilityType type)
		{
			Ctor_DefaultFormVisibilityFor(type);
		}
		/// <summary>
		/// Returning false stops the base from loading settings for this screen.
		/// </summary>
		internal override bool ShouldLoadSettings => false;
		internal override string ProcessTransactionText => base.ProcessTransactionText;
		/// <summary>
		/// All left header members return null or default, so the screen supplies no left icon,
		/// text, colours or click handlers.
		/// </summary>
		public override string LeftIcon => null;
		public override string LeftText => null;
		public override Color LeftTextColor => default;
		public override EventHandler LeftTextClick => default;
		public override Color LeftIconColor => default;
		public override EventHandler LeftIconClick => default;

		/// <summary>
		/// Set once in the constructor and never null-checked. TryCreateRedirectUrlWithPayload
		/// calls ToString on it, so a null here only fails once a transaction result arrives.
		/// </summary>
		private Uri RedirectUrl { get; }

		/// <summary>
		/// Copied from the creation arguments and checked to be non-blank. It is written back onto
		/// the provided arguments each time an entry method is selected, so every service call
		/// carries it.
		/// </summary>
		private string PrincipalKey { get; }

		public DeepLinkNewTransactionViewModel(DeepLinkTransactionProcessedViewModel processedViewModel,
											   ChargeAmountViewModel chargeViewModel,
											   DeepLinkAdvancedOptionsViewModel advancedOptionsViewModel,
											   CameraCardCaptureViewModel cardReaderViewModel,
											   CardReadingViewModel cardReadingViewModel,
											   ICardReaderManager cardReaderManager,
											   ILookupService lookupService,
											   IPrincipalService principalService,
											   ITransactionService transactionService,
											   ISettingService settingsService,
											   IDefaultNewTransactionScreenService defaultNewTransactionScreenService,
											   ICurrencyService currencyService,
											   IDeepLinkCardNumberTransactionArgs createArgs,
											   TransactionProcessType processingType,
											   Uri redirectUri,
											   NewTransactionFormVisibilityType formVisibilityType = NewTransactionFormVisibilityType.None)
			: base(processedViewModel,
				   chargeViewModel,
				   advancedOptionsViewModel,
				   cardReaderViewModel,
				   cardReadingViewModel,
				   cardReaderManager,
				   lookupService,
				   principalService,
				   transactionService,
				   settingsService,
				   defaultNewTransactionScreenService,
				   currencyService,
				   createArgs: createArgs,
				   processingType: processingType,
				   formVisibilityType: formVisibilityType)
		{
			// The base constructor has already run by this point. Because the parameter defaults
			// to None, a caller that leaves it out always gets this exception.
			if (formVisibilityType == NewTransactionFormVisibilityType.None)
			{
				throw new ArgumentException("NewTransactionFormVisibilityType value Noneis not allowed in deep link mode. Specify the value.");
			}

			RedirectUrl = redirectUri;
			// A null createArgs throws a NullReferenceException here, before the guard runs.
			PrincipalKey = createArgs.PrincipalxKey;
			// Empty text and whitespace-only text, for example "  ", are both rejected.
			Data.Guard.ThrowIfTrue<ArgumentException>(
				string.IsNullOrWhiteSpace(PrincipalKey), "DeepLinkNewTransactionViewModel - invalid IDeepLinkCardNumberTransactionArgs.PrincipalxKey");
		}

		/// <summary>
		/// Passes the stored redirect URI as text, plus the transaction's key/value payload, to
		/// DeepLinkHelper. It returns the helper's success flag and the combined URI.
		/// </summary>
		private bool TryCreateRedirectUrlWithPayload(DeepLinkTransaction deepLinkTransaction, out Uri redirectUrlWithPayload)
		{
			return DeepLinkHelper.TryCreateRedirectUrlWithPayload(
				RedirectUrl.ToString(), deepLinkTransaction.RedirectUrlKeyValuePairsPayload, out redirectUrlWithPayload);
		}

		/// <summary>
		/// Runs just before the base shows the processed popup, so the redirect URI is already in
		/// place when the popup appears. Any other result object goes straight to the base.
		/// </summary>
		protected override Task OnBeforeShowTransactionProcessedPopup(object processedTransaction)
		{
			if (processedTransaction is DeepLinkTransaction deepLinkTransaction)
			{
				// The success flag is not checked, so whatever URI the helper returns through the
				// out parameter is passed on.
				TryCreateRedirectUrlWithPayload(deepLinkTransaction, out var redirectUrlWithPayload);
				// The URI is set only when the processed view model is the deep-link kind;
				// otherwise it is dropped.
				if (ProcessedViewModel is DeepLinkTransactionProcessedViewModel deepLinkProcessedViewModel)
				{
					deepLinkProcessedViewModel.RedirectUri = redirectUrlWithPayload;
				}
			}

			return base.OnBeforeShowTransactionProcessedPopup(processedTransaction);
		}

		/// <summary>
		/// Deep-link results are handled here and return true without calling the base. Any other
		/// result falls through to the base handler.
		/// </summary>
		protected override async Task<bool> OnTransactionProcessingFailure(object processedTransaction, string message)
		{
			if (processedTransaction is DeepLinkTransaction deepLinkTransaction)
			{
				// On Android the card-reading state handler is detached before the dialog, so
				// reader state changes no longer reach this view model.
				if (IsAndroid)
				{
					CardReadingViewModel.OnStateChange -= CardReadingViewModel_OnStateChange;
				}
				// The redirect is opened only when the user confirms the dialog, not when it first
				// appears.
				await DisplayError(
					message,
					"Ok",
					async () => { await OpenRedirectUrl(deepLinkTransaction); });
				return true;
			}

			// The base decides the result for any object that is not a DeepLinkTransaction.
			return await base.OnTransactionProcessingFailure(processedTransaction, message);
		}

		/// <summary>
		/// The browser send is awaited before the logo page is shown, so the logo page appears only
		/// after the redirect is sent.
		/// </summary>
		private async Task OpenRedirectUrl(DeepLinkTransaction deepLinkTransaction)
		{
			TryCreateRedirectUrlWithPayload(deepLinkTransaction, out var redirectUrlWithPayload);
			await DeepLinkHelper.SendDeepLinkInBrowser(redirectUrlWithPayload);
			DeepLinkHelper.ShowBelvilixLogoPage();
		}

		/// <summary>
		/// Returns the arguments held by the transaction service, not the createArgs given to the
		/// constructor. The cast only widens them to the base interface.
		/// </summary>
		protected override Task<ICardNumberTransactionArgs> ProvideCardNumberArgumentsForCollection()
		{
			return Task.FromResult((ICardNumberTransactionArgs)transactionService.DeepLinkCardNumberTransactionArgs);
		}

		/// <summary>
		/// Maps the transaction type to a service command and starts the card-number flow.
		/// Arguments of any other interface are ignored and nothing runs.
		/// </summary>
		protected override async Task OnCreditCardTransactionMethodSelection(ICardNumberTransactionArgs providedArgs)
		{
			if (providedArgs is IDeepLinkCardNumberTransactionArgs args)
			{
				// This overwrites any key already on the arguments, so the key checked in the
				// constructor is the one sent.
				args.PrincipalxKey = PrincipalKey;
				// Every type except GiftBalance passes null as the last argument; only gift
				// balance supplies a result-to-amount converter. For example, Refund maps to
				// CommandType.Refund, and GiftBalance maps to GiftBalanceInquire.
				switch (Type)
				{
					case TransactionProcessType.Charge:
						await StartCardNumberFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, a => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, CommandType.Charge), null);
						break;
					case TransactionProcessType.Refund:
						await StartCardNumberFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, a => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, CommandType.Refund), null);
						break;
					case TransactionProcessType.Credit:
						await StartCardNumberFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, a => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, CommandType.Credit), null);
						break;
					case TransactionProcessType.AuthOnly:
						await StartCardNumberFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, a => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, CommandType.AuthOnly), null);
						break;
					case TransactionProcessType.GiftRedeem:
						await StartCardNumberFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, a => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, CommandType.GiftRedeem), null);
						break;
					case TransactionProcessType.GiftIssue:
						await StartCardNumberFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, a => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, CommandType.GiftIssue), null);
						break;
					// Gift balance uses its own result type and converts its text balance to an
					// amount, for example "25.50" becomes 25.5; double.Parse reads the gateway's
					// point whatever the device culture and throws on text it cannot read.
					case TransactionProcessType.GiftBalance:
						await StartCardNumberFlow<DeepLinkGiftBalanceTransaction, IDeepLinkCardNumberTransactionArgs>(
							args,
							a => transactionService.ProcessDeepLinkTransaction<DeepLinkGiftBalanceTransaction>(a, CommandType.GiftBalanceInquire),
							createdTransaction => { return new Amount(double.Parse(createdTransaction.Balance, System.Globalization.CultureInfo.InvariantCulture)); });
						break;
					// A type with no case here stops the flow with an exception instead of being
					// skipped.
					default:
						throw new ApplicationException($"Unrecognized transaction {Type}");
				}
			}
		}

		/// <summary>
		/// Same mapping as the card-number path, for swiped cards. The MSR arguments are passed as
		/// the second argument of each service call.
		/// </summary>
		protected override async Task OnMSRTransactionMethodSelection(ICardNumberTransactionArgs providedArgs, IMsrTransactionArgs msrArgs)
		{
			if (providedArgs is IDeepLinkCardNumberTransactionArgs args)
			{
				// As in the card-number path, this stamps the constructor's key onto the provided
				// arguments.
				args.PrincipalxKey = PrincipalKey;
				switch (Type)
				{
					case TransactionProcessType.Charge:
						await StartCardNumberMSRFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, msrArgs, (a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, b, CommandType.Charge), null);
						break;
					case TransactionProcessType.Refund:
						await StartCardNumberMSRFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, msrArgs, (a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, b, CommandType.Refund), null);
						break;
					case TransactionProcessType.Credit:
						await StartCardNumberMSRFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, msrArgs, (a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, b, CommandType.Credit), null);
						break;
					case TransactionProcessType.AuthOnly:
						await StartCardNumberMSRFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, msrArgs, (a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, b, CommandType.AuthOnly), null);
						break;
					case TransactionProcessType.GiftRedeem:
						await StartCardNumberMSRFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, msrArgs, (a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, b, CommandType.GiftRedeem), null);
						break;
					case TransactionProcessType.GiftIssue:
						await StartCardNumberMSRFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, msrArgs, (a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, b, CommandType.GiftIssue), null);
						break;
					// Balance text is converted the same way as in the card-number path, using the
					// invariant culture.
					case TransactionProcessType.GiftBalance:
						await StartCardNumberMSRFlow<DeepLinkGiftBalanceTransaction, IDeepLinkCardNumberTransactionArgs>(
							args,
							msrArgs,
							(a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkGiftBalanceTransaction>(a, b, CommandType.GiftBalanceInquire),
							createdTransaction => { return new Amount(double.Parse(createdTransaction.Balance, System.Globalization.CultureInfo.InvariantCulture)); });
						break;
					// An unlisted transaction type throws here, as it does in the other two entry
					// paths.
					default:
						throw new ApplicationException($"Unrecognized transaction {Type}");
				}
			}
		}

		/// <summary>
		/// Same mapping again, for chip cards. The EMV arguments are passed as the second argument
		/// of each service call.
		/// </summary>
		protected override async Task OnEMVTransactionMethodSelection(ICardNumberTransactionArgs providedArgs, IEmvTransactionArgs emvArgs)
		{
			if (providedArgs is IDeepLinkCardNumberTransactionArgs args)
			{
				// The key is stamped before the switch, so every command, including the balance
				// inquiry, carries it.
				args.PrincipalxKey = PrincipalKey;
				switch (Type)
				{
					case TransactionProcessType.Charge:
						await StartCardNumberEMVFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, emvArgs, (a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, b, CommandType.Charge), null);
						break;
					case TransactionProcessType.Refund:
						await StartCardNumberEMVFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, emvArgs, (a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, b, CommandType.Refund), null);
						break;
					case TransactionProcessType.Credit:
						await StartCardNumberEMVFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, emvArgs, (a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, b, CommandType.Credit), null);
						break;
					case TransactionProcessType.AuthOnly:
						await StartCardNumberEMVFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, emvArgs, (a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, b, CommandType.AuthOnly), null);
						break;
					case TransactionProcessType.GiftRedeem:
						await StartCardNumberEMVFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, emvArgs, (a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, b, CommandType.GiftRedeem), null);
						break;
					case TransactionProcessType.GiftIssue:
						await StartCardNumberEMVFlow<DeepLinkTransaction, IDeepLinkCardNumberTransactionArgs>(
							args, emvArgs, (a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkTransaction>(a, b, CommandType.GiftIssue), null);
						break;
					case TransactionProcessType.GiftBalance:
						await StartCardNumberEMVFlow<DeepLinkGiftBalanceTransaction, IDeepLinkCardNumberTransactionArgs>(
							args,
							emvArgs,
							(a, b) => transactionService.ProcessDeepLinkTransaction<DeepLinkGiftBalanceTransaction>(a, b, CommandType.GiftBalanceInquire),
							createdTransaction => { return new Amount(double.Parse(createdTransaction.Balance, System.Globalization.CultureInfo.InvariantCulture)); });
						break;
					// An unlisted transaction type throws instead of starting a flow.
					default:
						throw new ApplicationException($"Unrecognized transaction {Type}");
				}
			}
		}
	}
}
