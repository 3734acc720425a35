/*
 * Part of a new-transaction flow that routes card reader events to an external SDK user-interface
 * manager. It tracks the current transaction arguments and tells subscribers of OnNewArguments
 * whenever UpdateState replaces them. Reader handlers are attached by SubscribeForCardReaderEvents
 * and removed by UnsubscribeForCardReaderEvents, which OnManagedDispose calls after stopping the
 * reader. ResetState clears the argument state, its subscribers and the view models, but leaves
 * reader subscriptions and screen accessibility as they are.
 */
using Autofac;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Args;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace BelviLix
{
	public partial class SDKFlow : AbstractNewTransactionFlow
	{
		/// <summary>
		/// Returns the same cardReaderManager field as CardReaderManager, so both names refer to
		/// one reader instance.
		/// </summary>
		private IVP3300Manager CardReaderEventSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.cardReaderManager;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Log(string message)
		{
			Logger.LogMessage(message);
		}

		#region VP3300Manager

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SubscribeForCardReaderEvents()
		{
			// Detaching first makes repeated calls harmless: removing a handler that is not
			// attached does nothing, so after two calls each handler is still attached once and
			// each event is forwarded once, not twice.
			UnsubscribeForCardReaderEvents();

			CardReaderEventSource.OnConnecting += CardReaderManager_OnConnecting;
			CardReaderEventSource.OnConnected += CardReaderManager_OnConnected;
			CardReaderEventSource.OnDisconnected += CardReaderManager_OnDisconnected;
			CardReaderEventSource.OnMessage += CardReaderManager_OnMessage;
			CardReaderEventSource.OnBluetoothOnAndReady += CardReaderManager_OnBluetoothOnAndReady;
			CardReaderEventSource.OnTransactionStarting += CardReaderManager_OnTransactionStarting;
			CardReaderEventSource.OnTransactionStart += CardReaderManager_OnTransactionStart;
			CardReaderEventSource.OnTransactionCancelled += CardReaderManager_OnTransactionCancelled;
			// Completion goes straight to the SDK callback rather than through a wrapper here;
			// removal still works because a delegate built from the same method on the same
			// instance compares equal to the one added.
			CardReaderEventSource.OnTransactionCompleted += SDKCallback.OnSdkTransactionCompleted;

			Log(nameof(SubscribeForCardReaderEvents));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UnsubscribeForCardReaderEvents()
		{
			CardReaderEventSource.OnConnecting -= this.CardReaderManager_OnConnecting;
			CardReaderEventSource.OnConnected -= this.CardReaderManager_OnConnected;
			CardReaderEventSource.OnDisconnected -= this.CardReaderManager_OnDisconnected;
			CardReaderEventSource.OnMessage -= this.CardReaderManager_OnMessage;
			CardReaderEventSource.OnBluetoothOnAndReady -= this.CardReaderManager_OnBluetoothOnAndReady;
			CardReaderEventSource.OnTransactionStarting -= this.CardReaderManager_OnTransactionStarting;
			CardReaderEventSource.OnTransactionStart -= this.CardReaderManager_OnTransactionStart;
			CardReaderEventSource.OnTransactionCancelled -= this.CardReaderManager_OnTransactionCancelled;
			CardReaderEventSource.OnTransactionCompleted -= this.SDKCallback.OnSdkTransactionCompleted;

			Log(nameof(UnsubscribeForCardReaderEvents));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CardReaderManager_OnDisconnected() => SDKCallback.CardReaderManager_OnDisconnected();

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CardReaderManager_OnConnected() => SDKCallback.CardReaderManager_OnConnected();

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CardReaderManager_OnConnecting() => SDKCallback.CardReaderManager_OnConnecting();

		/// <summary>
		/// The arguments are read when the event fires, so after OnSDKUserInterfaceClosed or
		/// ResetState this forwards null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CardReaderManager_OnTransactionCancelled() => SDKCallback.CardReaderManager_OnTransactionCancelled(SDKCreateArgs);

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CardReaderManager_OnTransactionStart() => SDKCallback.CardReaderManager_OnTransactionStart();

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CardReaderManager_OnTransactionStarting() => SDKCallback.CardReaderManager_OnTransactionStarting();

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CardReaderManager_OnBluetoothOnAndReady() => SDKCallback.CardReaderManager_OnBluetoothOnAndReady();

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CardReaderManager_OnMessage(VP3300ManagerMessage msg) => SDKCallback.CardReaderManager_OnMessage(msg);
		#endregion

		/// <summary>
		/// Backed by onNewArguments, which ResetState sets to null, dropping every subscriber at
		/// once.
		/// </summary>
		public event Action<ISDKTransactionArgs> OnNewArguments
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				this.onNewArguments += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				this.onNewArguments -= value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnManagedDispose()
		{
			// Disposal stops the reader's transaction, then detaches every reader handler so the
			// reader callback no longer holds this flow.
			CardReaderManager.OnDispose();
			UnsubscribeForCardReaderEvents();
		}

		/// <summary>
		/// The new accessibility and arguments are stored before the event is raised, so a
		/// subscriber that reads SDKCreateArgs sees the same value it is handed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateState(CommandType command, NewTransactionFormVisibilityType screenAccessibility, ISDKTransactionArgs args)
		{
			this.ScreenAccessibility = screenAccessibility;
			this.SDKCreateArgs = args;
			// The null-conditional call skips raising when nothing is subscribed.
			this.onNewArguments?.Invoke(this.SDKCreateArgs);
		}

		public ISDKTransactionArgs SDKCreateArgs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.sdkCreateArgs = value;
			}
			get
			{
				return this.sdkCreateArgs;
			}
		}

		private ExternalSDK.SDKUserInterfaceManager SDKCallback { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.sdkCallback; } }
		private IVP3300Manager CardReaderManager { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.cardReaderManager; } }
		private NewTransactionFormVisibilityType ScreenAccessibility { [MethodImpl(MethodImplOptions.NoInlining)] set { this.screenAccessibility = value; } }
		private ILogger Logger { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.logger; } }
		private ILookupService LookupService { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.lookupService; } }
		private IPageResolver PageResolver { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.pageResolver; } }
		private ViewModelResolver ViewModelResolver { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.viewModelResolver; } }
		/// <summary>
		/// True only when the factory email and the selected posting's virtual key both match the
		/// Teldelix constants and the SDKTransSwipe setting is enabled; any single mismatch returns
		/// false.
		/// </summary>
		public override bool CanOpenSwipe
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Factory.Email != Constants.Teldelix.Email
					|| PostingManager.SelectedPosting.VirtualKey != Constants.Teldelix.PostingVirtualKey
					|| !TransactionSettingManager.Instance.IsSettingEnabled(TransactionSetting.SDKTransSwipe))
				{
					return false;
				}

				return true;
			}
		}
		/// <summary>
		/// Same two identity checks as CanOpenSwipe, but with no transaction setting involved.
		/// </summary>
		public override bool CanOpenManual
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Factory.Email != Constants.Teldelix.Email
					|| PostingManager.SelectedPosting.VirtualKey != Constants.Teldelix.PostingVirtualKey)
				{
					return false;
				}

				return true;
			}
		}

		private Type SwipeType { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.swipeType; } }
		private Type ManualType { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.manualType; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CloseSDKUserInterface()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnSDKUserInterfaceClosed()
		{
			// Clearing here means a later reader cancellation forwards null arguments to the SDK
			// callback.
			this.SDKCreateArgs = null;
		}

		public CKNavigationPage WrappedPage { [MethodImpl(MethodImplOptions.NoInlining)] private set; get; }

		/// <summary>
		/// The registered lambda reads this.args each time Autofac resolves the service, so it
		/// returns whatever args holds at resolution, not what it held when RegisterArguments ran.
		/// </summary>
		private sealed class ArgumentsRegistration
		{
			public ISDKTransactionArgs args;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ArgumentsRegistration()
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			
			internal void RegisterArguments(ContainerBuilder builder)
			{
				builder.Register(context => this.args);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		
		private void ResetState()
		{
			// Dropping the delegate also detaches subscribers added through the public event.
			this.onNewArguments = null;
			
			this.sdkCreateArgs = null;
			
			this.ProcessedViewModel = null;
			
			this.TotalAmountViewModel = null;
			
			this.logger.LogMessage("Reset: SDKFlowService");
		}

		#region fields
		private Action<ISDKTransactionArgs> onNewArguments = null;
		private ISDKTransactionArgs sdkCreateArgs = null;

		private readonly ISDKCardReaderCallback sdkCardReaderCallback;

		private readonly ExternalSDK.SDKUserInterfaceManager sdkCallback;
		private readonly IVP3300Manager cardReaderManager;

		/// <summary>
		/// Starts as None and is changed through the ScreenAccessibility setter, which UpdateState
		/// uses.
		/// </summary>
		private NewTransactionFormVisibilityType screenAccessibility = NewTransactionFormVisibilityType.None;

		private readonly ILogger logger;
		private readonly ILookupService lookupService;
		private readonly IPageResolver pageResolver;
		private readonly ViewModelResolver viewModelResolver;

		private readonly Type swipeType;
		private readonly Type manualType;
		#endregion

		#region views

		/// <summary>
		/// View model references kept by the flow; ResetState sets both back to null.
		/// </summary>
		private TransactionProcessedViewModel ProcessedViewModel;
		private SDKTotalAmountViewModel TotalAmountViewModel;

		#endregion
	}
}
