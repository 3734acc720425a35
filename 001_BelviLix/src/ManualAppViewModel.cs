/*
 * View model for manual transaction entry that switches between card and check payment. The
 * private flow value decides the header (menu icon on the transactions tab, back arrow elsewhere),
 * the tab bar, the card/check selector and the payment-method message. The check flag picks the
 * form, the total panel and the follow-up args: token args for card, check args for check, each
 * copied field by field from the form. Check-amount changes recompute totals through
 * currency-service calculators, and after the processed popup closes an app review may be
 * requested after a pause.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BelviLix.Common;
using BelviLix.Data.DTO;
using BelviLix.Data.DTO.Filters;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using ComponentModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
	public partial class ManualAppViewModel : AbstractManualViewModel
	{
		/// <summary>
		/// Single source for IsCheckFormVisible, HasFollowUpArgs, the token-flow guard and the
		/// total panel.
		/// </summary>
		bool _isCheckSelected;
		AppFlow _flow;
		private readonly ITransactionService _transactionService;
		private readonly ICurrencyService _currencyService;
		private readonly IAppReviewService _appReviewService;
		private readonly IDefaultNewTransactionScreenService _defaultNewTransactionScreenService;
		private readonly ISettingLoaderService _settingLoaderService;
		private readonly IUserService _userService;

		private readonly TotalAmountViewModel _totalAmountViewModel;

		#region BEGIN // Inherited Properties
		public override bool IsCheckFormVisible => _isCheckSelected;

		public override bool IsCheckSelected
		{
			set => SetProperty(ref _isCheckSelected, value);
		}

		protected override void HandleToggleCreditCardCheck(bool isCheck)
		{
			IsCheckSelected = isCheck;
		}

		/// <summary>
		/// The selector also shows when the flow is Unspecified, not only in the two new-card
		/// flows.
		/// </summary>
		public override bool CardOrCheckSelectorVisible =>
			_flow == AppFlow.NewCardTransactionInTransactionsTab ||
			_flow == AppFlow.NewCardTransactionInQuickCharge ||
			_flow == AppFlow.Unspecified;

		private AppFlow Flow
		{
			set => SetProperty(ref _flow, value);
		}

		protected override bool ShowTabbar =>
			_flow == AppFlow.NewCardTransactionInTransactionsTab;

		public override string LeftIcon =>
			_flow == AppFlow.NewCardTransactionInTransactionsTab ?
				"Menu.png" :
				"LeftArrow.png";

		/// <summary>
		/// On the transactions tab, PageChildContentHolder must be an ISelfWiringView or the cast
		/// throws; elsewhere the GoBackAsync task is started and its result discarded.
		/// LeftTextClick reuses this same handler.
		/// </summary>
		public override EventHandler LeftIconClick =>
			_flow == AppFlow.NewCardTransactionInTransactionsTab ?
				((ISelfWiringView)PageChildContentHolder).Handle_OpenMenu :
				(sender, e) => GoBackAsync();

		public override string LeftText =>
			_flow == AppFlow.NewCardTransactionInTransactionsTab ?
			null :
			"Back";

		public override EventHandler LeftTextClick => LeftIconClick;

		internal override string ProcessTransactionText => "Process Transaction";
		#endregion END // Inherited Properties

		private ITransactionService TransactionService => _transactionService;
		private ICurrencyService CurrencyService => _currencyService;
		private IAppReviewService AppReviewService => _appReviewService;
		private IDefaultNewTransactionScreenService DefaultNewTransactionScreenService => _defaultNewTransactionScreenService;
		private ISettingLoaderService SettingLoaderService => _settingLoaderService;
		private IUserService UserService => _userService;
		private TotalAmountViewModel TotalAmountViewModel => _totalAmountViewModel;

		#region BEGIN // Inherited Methods

		public override void OnManagedDispose()
		{
		}

		public override void OnAppearing()
		{
			// Do Nothing
		}

		/// <summary>
		/// Reacts only to PropertyChangedExEventArgs naming CheckAmount; plain change events are
		/// ignored.
		/// </summary>
		private void This_IsCheckChanged_UpdateTotal(object sender, PropertyChangedEventArgs e)
		{
			if (!(e is PropertyChangedExEventArgs exArgs))
				return;

			if (exArgs.PropertyName != nameof(TransactionCheckViewModel.CheckAmount))
				return;

			TryDisplayCheckTotal();
		}

		/// <summary>
		/// With card selected, the panel closes. With check selected, payment 100 and tax 8 give a
		/// charge amount of 108 for the card calculation, while the check calculation gets the
		/// check amount plus extra check fees, and both feed a single Update.
		/// </summary>
		private void TryDisplayCheckTotal()
		{
			if (!_isCheckSelected)
			{
				TotalAmountViewModel.Close();
				return;
			}

			decimal chargeAmount = this.PaymentAmountValue + this.TaxAmountValue;
			decimal checkAmount = this.CheckViewModel.CheckAmountValue;
			decimal extraCheckFeesValue = this.AdvancedOptionsViewModel.CheckFeesValue;
			ICreditCardTransactionAmountCalculation creditCardCalculator = CurrencyService.GetCCAmountCalculation(chargeAmount);

			ICheckTransactionAmountCalculation checkCalculator = CurrencyService.GetCheckAmountCalculation(checkAmount, extraCheckFeesValue);

			this.TotalAmountViewModel.Update(creditCardCalculator, checkCalculator);
		}

		/// <summary>
		/// Any incoming args are discarded and rebuilt from the stored flow.
		/// </summary>
		protected override void ProvideInitialArgs(ref IBaseTransactionArgs args)
		{
			args = TransactionArgumentsFactory.Construct(_flow);
		}

		public override bool PaymentMethodMessageVisible =>
			_flow == AppFlow.NewCardTransactionInTransactionsTab &&
			DefaultNewTransactionScreenService.ManualNewTransactionDefaultScreenIsCheck;

		/// <summary>
		/// The toast shows before the setting is written. The new default is the opposite of the
		/// current selection: with check selected the default becomes card, and with card selected
		/// it becomes check.
		/// </summary>
		protected override void HandleToggleDifferentPaymentMethod()
		{
			UserDialogs.Instance.Toast(Settings_UpdatedSuccessfully);
			DefaultNewTransactionScreenService.ManualNewTransactionDefaultScreenIsCheck = !_isCheckSelected;
		}

		/// <summary>
		/// Resets to card entry and clears the processing state along with the check form.
		/// </summary>
		protected override void OnCleanForm()
		{
			CheckViewModel.Clean();
			IsCheckSelected = false;
			ProcessingTransaction = false;
		}

		/// <summary>
		/// The review prompt runs only when the service returns true, and only after a 2000 ms
		/// delay.
		/// </summary>
		protected override async void TransactionProcessedPopup_OnAfterClose()
		{
			bool askForReview = await AppReviewService.NoticeTransactionSuccessfuklAndAskForReview();

			if (!askForReview)
				return;

			await Task.Delay(2000);

			await TryStartReviewProcessAsync();
		}
		#endregion END // Inherited Methods

		#region BEGIN // FollowUpArgs
		/// <summary>
		/// Each read builds a new object. The factory must return ITokenTransactionArgs for
		/// TokenTransaction, or the as-cast yields null and the first assignment throws. Only sale
		/// and invoice fields are copied.
		/// </summary>
		ITokenTransactionArgs FollowUpArgs
		{
			get
			{
				var followUpArgs = TransactionArgumentsFactory.Construct(AppFlow.TokenTransaction) as ITokenTransactionArgs;

				// Copy from Transaction individually

				// Sale Section
				followUpArgs.PaymentAmountValue = PaymentAmountValue;
				followUpArgs.TaxAmountValue = TaxAmountValue;
				followUpArgs.TotalAmountValue = TotalAmountValue;
				followUpArgs.ClientDescription = ClientDescription;

				// Invoice Section 
				followUpArgs.InvoiceNumber = InvoiceNumber;
				followUpArgs.CustomerNumber = CustomerNumber;
				followUpArgs.ShiftCardNumber = ShiftCardNumber;
				followUpArgs.CashierNumber = CashierNumber;

				return followUpArgs;
			}
		}

		/// <summary>
		/// Follow-up token args exist only for card payments.
		/// </summary>
		protected override bool HasFollowUpArgs => _isCheckSelected == false;
		#endregion END // FollowUpArgs

		#region BEGIN // CheckFollowUpArgs
		/// <summary>
		/// Builds a new object on each read. It copies the check amount through
		/// SetCheckAmountValue, the routing and account numbers, and the same sale and invoice
		/// fields as the token args.
		/// </summary>
		ICheckTransactionArgs CheckFollowUpArgs
		{
			get
			{
				var followUpArgs = TransactionArgumentsFactory.Construct(AppFlow.CheckTransaction) as ICheckTransactionArgs;

				// Copy from TransactionCheckViewModel individually 

				// Check Amount
				followUpArgs.TransactionCheckViewModel.SetCheckAmountValue(CheckViewModel.CheckAmountValue);

				// Account routing and number 
				followUpArgs.TransactionCheckViewModel.RoutingNumberValue = CheckViewModel.RoutingNumberValue;
				followUpArgs.TransactionCheckViewModel.AccountNumberValue = CheckViewModel.AccountNumberValue;

				// Sale Section
				followUpArgs.PaymentAmountValue = PaymentAmountValue;
				followUpArgs.TaxAmountValue = TaxAmountValue;
				followUpArgs.TotalAmountValue = TotalAmountValue;
				followUpArgs.ClientDescription = ClientDescription;

				// Invoice Section 
				followUpArgs.InvoiceNumber = InvoiceNumber;
				followUpArgs.CustomerNumber = CustomerNumber;
				followUpArgs.ShiftCardNumber = ShiftCardNumber;
				followUpArgs.CashierNumber = CashierNumber;

				return followUpArgs;
			}
		}
		#endregion END // CheckFollowUpArgs

		#region BEGIN // Different Flows Processing
		protected void OnCheckTokenCollectForTransaction(ref ICheckTransactionArgs args)
		{
			args = CheckFollowUpArgs;
		}

		/// <summary>
		/// This guard keeps card token args from being produced while check is selected; the check
		/// path has no matching guard.
		/// </summary>
		protected void OnTokenCollectForTransaction(ref ITokenTransactionArgs args)
		{
			if (!(_isCheckSelected == false))
				throw new ArgumentException("Should not call normal token flow if check selected");

			args = FollowUpArgs; // resolve follow up datas
		}
		#endregion END // Different Flows Processing
	}
}
