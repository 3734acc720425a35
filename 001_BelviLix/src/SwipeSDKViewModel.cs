/*
 * Runs SDK card-reader transactions on a VP3300 reader. Connect and disconnect events refresh the
 * navigation bar. Two handlers watch the SDK's start-flow messages: one stops the spinner when a
 * disconnect arrives. The other, once the reader is connected, requests a card transaction and
 * waits for its flow to be achieved. It then starts the swipe or insert process. Transaction
 * arguments are preset to card.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using Xamarin.Essentials;

namespace BelviLix
{
	partial class SwipeSDKViewModel : AbstractVP3300ViewModel
	{
		SDKFlow Flow;

		public override string LeftIcon => StandardMobileResources.IconGlyphWifi;

        public override string LeftText => "SDK";

		public override bool IsEdit => false;

		/// <summary>
		/// Subscribes only when asked. Both SDK handlers listen to the same message stream, and
		/// each one acts only on its own message types.
		/// </summary>
		protected override void CardReaderManagerSubscriptionAfterAsync(bool subscribe)
		{
			if (subscribe)
			{
				CardReader.Manager.DeviceConnectedObservable.Subscribe(ignore => Connected_StartTransaction());
				CardReader.Manager.DeviceDisconnectedObservable.Subscribe(ignore => Disconnected_UpdateNavBar());
				CardReader.Manager.SDK.StartTransactionFlowMessageObservable.Subscribe(msg => StartTransactionFlow_MaybeDeviceDisconnected(msg));
				CardReader.Manager.SDK.StartTransactionFlowMessageObservable.Subscribe(msg => StartTransactionFlow_MaybeConnectedAndBusy(msg));
			}
		}

		async void Connected_StartTransaction()
		{
            await CardReader.Manager.RefreshBatteryValueAsync();
            UpdateNavBar();
		}

		void Disconnected_UpdateNavBar()
		{
			UpdateNavBar();
		}

		void StartTransactionFlow_MaybeDeviceDisconnected(VP3300ManagerMessage message)
		{
			if (message is VP3300ManagerMessageDeviceDisconnected)
			{
				TurnOffSpinner();
				UpdateNavBar();
			}
		}

		/// <summary>
		/// An if-connected message for a disconnected reader is answered as started. After 100 ms
		/// the status is read again, and any status other than Connected ends the handler here.
		/// </summary>
		async void StartTransactionFlow_MaybeConnectedAndBusy(VP3300ManagerMessage message)
		{
			if (message is VP3300ManagerMessageStartFlowIfConnected ifConnectedMessage)
			{
				if (CardReader.Manager.Status == VP3300DeviceStatus.Disconnected)
				{
					ifConnectedMessage.OnActionTaken(VP3300ManagerMessageStartFlowIfConnected.Action.Started);
					await Task.Delay(TimeSpan.FromMilliseconds(100)).ConfigureAwait(false);
				}

				if (CardReader.Manager.Status != VP3300DeviceStatus.Connected)
				{
					return;
				}
			}

			if (message is VP3300ManagerMessageStartFlowIfConnected || message is VP3300ManagerMessageStartFlow)
			{
				if (CardReader.Manager.Status == VP3300DeviceStatus.Connected)
				{
					// A plain start-flow message first refreshes the battery value and the
					// navigation bar, then checks the device hardware. A Started answer returns
					// before any card transaction is requested.
					if (message is VP3300ManagerMessageStartFlow startFlowMessage)
					{
						await CardReader.Manager.RefreshBatteryValueAsync();
                        UpdateNavBar();
						VP3300ManagerMessageStartFlow.Action action = startFlowMessage.CheckAction(CardReader.Manager.Properties.DeviceHardware);

						if (action == VP3300ManagerMessageStartFlow.Action.Started)
						{
							return;
						}
					}



					// The token expires after TransactionTimeout and is cancelled as soon as the
					// request returns.
					var cs = new CancellationTokenSource().WithTimeLimit(TransactionTimeout);

					var result = await _CardReaderService.StartCardTransactionRequestAsync(new StartCardTransactionRequest(Context), cs.Token).ConfigureAwait(false);

					cs.Cancel();

					result.ReplaceMessagsWithLogger(_Logger);

					if (result.ObjectStateHasIssues())
					{
						_Logger.Error($"SDK flow aborted during vp3300 status change");
						await ShowMessageAsync("Unkown flow issue");

						return;
                    }

					var restartTransMsg = "Card reader is currently servicing another transaction";
					// Matches each message's long text without regard to case; a null long text
					// counts as no match.
					if (result.Messages.Any(x => x.LongMessage?.ToLower().Contains(restartTransMsg.ToLower()) == true))
					{
						TurnOffSpinner();
						// Accepting the alert triggers a system reboot through the parent, but
						// only when this instance is a VP3300PageViewModel that has a parent.
						MainThread.BeginInvokeOnMainThread(() => _DisplayAlert($"{restartTransMsg}... Restarting the card reader now, please try again in a few seconds", null, null, 
							acceptAction: () => (this as VP3300PageViewModel)?.Parent?.HandleUltSystemReboot()));
						return;
					}

					var flow = result.Data;

					if (flow == null)
					{
						TurnOffSpinner();
						_Logger.Error($"SDK flow aborted due to a initialization error");
						await ShowMessageAsync("Unkown flow initialization error.");

						return;
					}

					// Pauses 500 ms before listening for the flow's first achieved result.
					await Task.Delay(TimeSpan.FromMilliseconds(500)).ConfigureAwait(false);

					_Logger.Info($"SDK flow starting wait for message");

					try
					{
						// Waits 6.5 s past the transaction timeout. With a 30 s timeout, for
						// example, the wait ends at 36.5 s with a TimeoutException.
						var flowResult = await flow.FlowAchievedObservable.Timeout(TransactionTimeout + TimeSpan.FromSeconds(6.5));

						if (flowResult.ObjectStateIsAccurate())
						{
							_Logger.Info("SDK flow starting transaction swipe/insert process");
							await StartTransactionAsync(flow).ConfigureAwait(false);
						}
						else
						{
							_Logger.Error("SDK flow aborted because of a device error");
							await ShowMessageAsync("Card reader initialization error.");
							await CardReader.Manager.RefreshBatteryValueAsync();
						}
					}
					catch (TimeoutException)
					{
						TurnOffSpinner();
						_Logger.Error("SDK flow timed out waiting for the card reader");
					}
				}
			}
		}

		/// <summary>
		/// Only raises a change notification, so bindings read the form's visibility again.
		/// </summary>
		protected override void HandleOpenManualForm()
		{
			OnPropertyChanged(nameof(IsFormVisibile));
		}

		/// <summary>
		/// Has an empty body, so this view model does nothing here when the page appears.
		/// </summary>
		protected override void OnAppearing_Message()
		{
		}

		/// <summary>
		/// MSR and EMV transactions both get the same card default.
		/// </summary>
		protected override void OnMSRTransactionProvideDefaultArguments(ref IBaseTransactionArgs bucket) => ProvideDefaultArguments(ref bucket);
		protected override void OnEMVTransactionProvideDefaultArguments(ref IBaseTransactionArgs bucket) => ProvideDefaultArguments(ref bucket);
		void ProvideDefaultArguments(ref IBaseTransactionArgs args)
		{
			args.CardOrCheck = CardOrCheckOption.Card;
		}
	}
}
