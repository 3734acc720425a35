/*
 * View model for a card-reader payment-engine transaction screen. It tracks the id of the
 * outstanding engine transaction (Guid.Empty when none) and a working flag, and the header labels
 * change with that flag: Cancel or Back on the left, Retry or Manual Entry on the right.
 * StartTransaction cancels any pending engine transaction, asks a creator service for request
 * data, fills it in, and stores the returned id. Cancel clears the id, cancels through the engine,
 * reports a null status under a loading dialog, then navigates back. Engine callbacks either
 * rewrite the reader message or go to the shared status handler, and after the processed popup
 * closes the cleanup resets both flags and reruns OnAppearing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Acr.UserDialogs;
using Autofac;
using BelviLix.Common;
using BelviLix.Data.DTO;
using BelviLix.Data.DTO.Filters;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Models.PaymentEngine;
using BelviLix.Domain.Services;
using BelviLix.Domain.Args;
using ComponentModel;
using Newtonsoft.Json;
using Xamarin.Forms;
using Color = System.Drawing.Color;

namespace BelviLix
{
	public partial class AppPESwipeViewModel : AbstractNewTransactionViewModel
	{
		readonly IPaymentEngine paymentEngine;
		private readonly ITransactionService transactionService;

		// injected
		readonly PEDevice PEDevice;
		readonly AppFlow Flow;

		IChargeAmountViewModel _chargeAmountModel;
		private readonly TransactionProcessedViewModel _processedViewModel;

		AdvancedOptionsViewModel _advancedOptionsViewModel;
		bool _openManualFormButtonVisible;
		string _cardReaderMessage;
		/// <summary>
		/// Guid.Empty means no engine transaction is outstanding; a non-empty value makes
		/// StartTransaction cancel it before it starts another.
		/// </summary>
		Guid _currentPETransaction;
		/// <summary>
		/// Read by LeftText and RightIconWithLeftText, so it is changed through the
		/// WorkingOnTransaction setter, which raises change notifications for both labels.
		/// </summary>
		bool _workingOnTransaction;
		bool _shouldStartTransactionOnAppearing;
		Command _startCardTransactionFlowCommand;
		Command _openManualFormCommand;

		Type SupportedPage => typeof(SDKPESwipeViewModel);
		public override bool ShowMinus => Flow == AppFlow.NewCardTransactionInQuickCharge;


		#region BEGIN // Constructor
		/// <summary>
		/// Set-only and single-assignment: a second assignment throws. The handler forwards
		/// ChargeAmountValue to AdvancedOptionsViewModel only for PropertyChangedExEventArgs naming
		/// AmountNumeric, so AdvancedOptionsViewModel must be set before such a change arrives, and
		/// the assigned model must implement INotifyPropertyChanged or the cast throws.
		/// </summary>
		public IChargeAmountViewModel ChargeAmountModel
		{
			set
			{
				if (_chargeAmountModel != null)
					throw new ArgumentException("Double assignment to property " + nameof(ChargeAmountModel));

				_chargeAmountModel = value;

				((INotifyPropertyChanged)_chargeAmountModel).PropertyChanged += (object sender, PropertyChangedEventArgs e) =>
				{
					if (!(e is PropertyChangedExEventArgs exArgs))
						return;

					if (exArgs.PropertyName == nameof(ChargeAmountViewModel.AmountNumeric))
						AdvancedOptionsViewModel.ChargedAmountValue = _chargeAmountModel.ChargeAmountValue;
				};
			}
		}

		public TransactionProcessedViewModel ProcessedViewModel => _processedViewModel;

		public AdvancedOptionsViewModel AdvancedOptionsViewModel
		{
			get => _advancedOptionsViewModel;
			private set => SetProperty(ref _advancedOptionsViewModel, value);
		}

		#endregion END // Constructor

		#region BEGIN // Inherited Methods from Parent ( IDisposable )
		public override void OnManagedDispose()
		{
			ProcessedViewModel?.Dispose();
		}

		/// <summary>
		/// The null-conditional call means a remote cancellation with no active collector does
		/// nothing.
		/// </summary>
		private void PaymentEngine_OnApplicationTransactionCancellation()
		{
			transactionCollector?.Reject("Transaction Collection Canceled Remotely");
		}
		#endregion END // Inherited Methods from Parent ( IDisposable )

		#region BEGIN // Header
		public override string LeftIcon => null;
		public override EventHandler LeftIconClick => null;

		/// <summary>
		/// Either text runs HandleCancel; only the wording changes with the working flag.
		/// </summary>
		public override string LeftText =>
		_workingOnTransaction == false ?
		"Cancel" :
		"Back";

		public override EventHandler LeftTextClick => HandleCancel;

		/// <summary>
		/// The id is cleared before the engine cancel. Hide sits in finally, so the loading dialog
		/// closes even if the status handler throws; navigation back happens only when the handler
		/// completes without throwing.
		/// </summary>
		protected async void HandleCancel(object sender, EventArgs a)
		{
			if (!_currentPETransaction.Equals(Guid.Empty))
				CurrentPETransactionRequest = Guid.Empty;

			// End Transaction communication
			paymentEngine.CancelTransaction();

			try
			{
				CrossLoadingThing("Canceling Transaction", Timeout);
				await Handled_PaymentEngine_OnPaymentEngineTransactionStatusResponse(_currentPETransaction, null, Color.Red); // workaround to stop busy indicator
			}
			finally
			{
				UserDialogs.Instance.Hide();
			}

			Flow.NavigateBack();
		}

		public override string RightIcon => null;
		public override EventHandler RightIconClick => null;
		/// <summary>
		/// Checked in order: while working the button offers Retry; otherwise it is hidden in quick
		/// charge or without a valid amount, and Manual Entry shows only when the flow is not quick
		/// charge and the amount is valid.
		/// </summary>
		public override string RightIconWithLeftText
		{
			get
			{
				if (_workingOnTransaction == true)
					return "Retry";

				if (Flow == AppFlow.NewCardTransactionInQuickCharge)
					return null;

				if (!HasValidChargeAmount())
					return null;

				return "Manual Entry";
			}
		}

		public override EventHandler RightIconWithLeftTextClick => Handle_RightIconClick;

		/// <summary>
		/// Retry restarts the engine transaction only when IsValid holds. Otherwise it opens the
		/// manual form with fresh transactions-tab args; a non-null label reaches this branch only
		/// outside quick charge.
		/// </summary>
		private void Handle_RightIconClick(object sender, EventArgs a)
		{
			if (_workingOnTransaction == true)
			{
				if (!IsValid)
					return;
				this.StartTransaction();
				return;
			}

			var args = TransactionArgumentsFactory.Construct(AppFlow.NewCardTransactionInTransactionsTab);

			Flow.NavigateTo(provideInitialArgs: (ref IBaseTransactionArgs passByArgs) =>
			{
				passByArgs = args; // Modified data

			});
		}

		public bool OpenManualFormButtonVisible
		{
			get => _openManualFormButtonVisible;
			set => SetProperty(ref _openManualFormButtonVisible, value);
		}

		public string CardReaderMessage
		{
			get => _cardReaderMessage;
			set => SetProperty(ref _cardReaderMessage, value);
		}
		#endregion END // Header


		/// <summary>
		/// A null incoming value is replaced with factory args for the current flow; a non-null
		/// value must already be ICreditCardTransactionArgs and is left unchanged, which
		/// StartTransaction relies on when it casts typedArgs.
		/// </summary>
		public void Provide(ref IBaseTransactionArgs args) // parameter types must match
		{
			if (args == null)
			{
				args = TransactionArgumentsFactory.Construct(Flow);
				return;
			}

			if (!(args is ICreditCardTransactionArgs))
				throw new ArgumentException("SwipeViewModel can only use ICreditCardTransactionArgs on provideArgs");
		}

		/// <summary>
		/// With ShouldStartTransactionOnAppearing now false, the OnAppearing call only rebuilds the
		/// message and button visibility and never auto-starts.
		/// </summary>
		protected override void BeforeClose_TransactionProcessedPopup_Cleanup()
		{
			if (Flow == AppFlow.NewCardTransactionInQuickCharge)
				_chargeAmountModel.Clean();

			WorkingOnTransaction = false;
			ShouldStartTransactionOnAppearing = false;
			OnAppearing();
		}

		/// <summary>
		/// In quick charge, "Tap Start to Begin" becomes "Tap Start to Begin ( In Card Transaction
		/// Collection Mode )". Otherwise, with a TotalAmountText of 10.00 it becomes "Tap Start to
		/// Begin ( Charge Amount: 10.00 ( In Card Transaction Collection Mode ) )", with the mode
		/// suffix inside the outer parentheses.
		/// </summary>
		private void ConstructCardReaderMessage(string text)
		{
			const string cardTransactionCollectionModeActive = " ( In Card Transaction Collection Mode )";

			if (Flow.isIn(AppFlow.NewCardTransactionInQuickCharge))
			{
				CardReaderMessage = text + cardTransactionCollectionModeActive;
				return;
			}

			CardReaderMessage = $"{text} ( Charge Amount: { typedArgs.TotalAmountText + cardTransactionCollectionModeActive} )";
		}

		public override void OnAppearing()
		{
			OpenManualFormButtonVisible = Flow.isIn(
				AppFlow.NewCardTransactionInTransactionsTab,
				AppFlow.NewCardTransactionInQuickCharge
			);
			ConstructCardReaderMessage("Tap Start to Begin");

			// One-shot: the flag is consumed first, and the transaction starts only if the working
			// flag is also set.
			if (_shouldStartTransactionOnAppearing == true)
			{
				ShouldStartTransactionOnAppearing = false;
				if (_workingOnTransaction == true)
					StartTransaction();
			}
		}

		Guid CurrentPETransactionRequest
		{
			set => SetProperty(ref _currentPETransaction, value);
		}

		public bool WorkingOnTransaction
		{
			set
			{
				SetProperty(ref _workingOnTransaction, value);
				OnPropertyChanged(nameof(LeftText)); // has dependency
				OnPropertyChanged(nameof(RightIconWithLeftText)); // has dependency
			}
		}

		public bool ShouldStartTransactionOnAppearing
		{
			set => SetProperty(ref _shouldStartTransactionOnAppearing, value);
		}

		/// <summary>
		/// Created on first read and cached, so bindings always see the same Command instance.
		/// </summary>
		public Command StartCardTransactionFlowCommand => _startCardTransactionFlowCommand ?? (
				_startCardTransactionFlowCommand = new Command(execute: StartTransaction)
			);

		/// <summary>
		/// Transactions tab gets fresh args. Quick charge sets the total from the current charge
		/// amount and recalculates inside the callback, so the amount read is the one at navigation
		/// time. Any other flow throws.
		/// </summary>
		public Command OpenManualFormCommand => _openManualFormCommand ?? (
				_openManualFormCommand = new Command(execute: () =>
				{
					if (Flow == AppFlow.NewCardTransactionInTransactionsTab)
					{
						var args = TransactionArgumentsFactory.Construct(AppFlow.NewCardTransactionInTransactionsTab);

						Flow.NavigateTo(provideInitialArgs: (ref IBaseTransactionArgs passByArgs) => 
						{
							passByArgs = args; // Modified data
						});

						return;
					}

					if (Flow == AppFlow.NewCardTransactionInQuickCharge)
					{
						var args = TransactionArgumentsFactory.Construct(AppFlow.NewCardTransactionInQuickCharge);
						Flow.NavigateTo(provideInitialArgs: (ref IBaseTransactionArgs passByArgs) =>
						{
							if (args is ICreditCardTransactionArgs creditCardTransactionArgs)
							{
								creditCardTransactionArgs.SetTotalAmount(_chargeAmountModel.ChargeAmount);
								creditCardTransactionArgs.RecalculateTotalValues();
							}

							passByArgs = args; // Modified data
						});

						return;
					}

					throw new ApplicationException("OpenManualForm applied for unexpected view!");
				}
				)
			);

		/// <summary>
		/// Order matters: a pending engine transaction is cancelled and its id cleared before a new
		/// request is built. A failed creator result returns silently, and every exception is
		/// logged and swallowed, because an async void caller cannot observe it.
		/// </summary>
		async void StartTransaction()
		{
			try
			{
				if (!_currentPETransaction.Equals(Guid.Empty))
					await paymentEngine.CancelTransaction().ContinueWith(x =>
					{
						CurrentPETransactionRequest = Guid.Empty;
					});

				var result = await ResolveCorePETransactionCreatorService();

				if (result.IsSuccess == false)
				{
					return;
				}

				// for now - would be server/application/device based
				result.Data.DeviceType = PEDeviceType.VP100;
				result.Data.Key = PEDevice.DeviceKey;
				result.Data.CreditCardTransactionArgs = (ICreditCardTransactionArgs)typedArgs;

				// The returned Guid becomes the outstanding id that HandleCancel and the next
				// StartTransaction check.
				CurrentPETransactionRequest = StartTransaction(result.Data);
			}
			catch (Exception ex)
			{
				BelviLixLogger.e(ex);
			}
		}

		/// <summary>
		/// The device transaction id and colour are ignored; only the text reaches the reader
		/// message.
		/// </summary>
		void DeviceStatusResponse(Guid transactionId, string message, Color color) => ConstructCardReaderMessage(message);

		void TransactionStatusResponse(Guid transactionId, string message, Color color) => Handled_PaymentEngine_OnPaymentEngineTransactionStatusResponse(transactionId, message, color);
	}
}
