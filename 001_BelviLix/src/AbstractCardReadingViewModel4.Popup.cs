using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
	/// <summary>
	/// The card-reading popup's half its view models call (AbstractCardReadingViewModel4 and the fast
	/// link's form): its parent (the screen that opened it, under the names it is read by), the
	/// views it switches between, and the reader's listening.
	/// </summary>
	public abstract partial class AbstractCardReadingViewModel4
	{
		/// <summary>The screen that opened the popup.</summary>
		public ICardReadingParentViewModel ParentViewModel { get; set; }

		protected ICardReadingParentViewModel ReaderParrentViewModel => ParentViewModel;

		protected ICardReadingParentViewModel ParentPopupViewModel => ParentViewModel;

		/// <summary>What the parent shows of the reader: its state and its views.</summary>
		public ICardReadingViewController ParentViewController { get; set; }

		protected ICardReadingViewController ReaderParrentViewController => ParentViewController;

		/// <summary>The popup's page.</summary>
		public ICardReadingView _view { get; set; }

		/// <summary>The popup this one opened to look for readers.</summary>
		public AbstractCardReadingViewModel4 ChildPopupViewModel { get; set; }

		/// <summary>Looks for readers on a device that has one built in.</summary>
		public ICardReaderConnectingViewModel _connectingViewModel { get; set; }

		/// <summary>The view the popup shows.</summary>
		public PopupInput Input { get; } = new PopupInput();

		protected bool DialogIsOpen { get; set; }

		protected VP3300InitParams InitParams { get; } = new VP3300InitParams();

		/// <summary>Names the popups this view model opens.</summary>
		protected string ID { get; } = Guid.NewGuid().ToString();

		protected CardReaderState4 CurrentState => State ?? CardReaderState4.True_Disconnected;

		/// <summary>The popups open, and how one closes: what this view model's popups are given.</summary>
		protected System.Collections.Generic.List<Page> ListPopupInterface => PopupService.PopupNavigation.PopupStack;

		protected Func<Task> ClosePopupInterface => HandleClosePopup;

		/// <summary>The readers chosen in the reader settings; none here.</summary>
		protected CardReaderConfiguration _card_reader_configuration { get; } = new CardReaderConfiguration();

		protected void EnsureCardReaderIsDisconnected() => CardReaderManager.DisconnectIfConnected();

		/// <summary>Connects the reader of this name; without a name, the readers nearby are looked for.</summary>
		protected void Base_TryHandleConnect(string maybeDeviceName)
		{
			if (maybeDeviceName == null)
				ShowMoreOptions(true);
			else
				_ = CardReaderManager.Connect(maybeDeviceName);
		}

		protected bool Connecting => State == CardReaderState4.Connecting;

		/// <summary>The parent's state when the device options opened.</summary>
		protected CardReaderState4? ConnectionState { get; set; }

		protected void OnPropertyChangedThreadSafe([CallerMemberName] string propertyName = "")
			=> Device.BeginInvokeOnMainThread(() => OnPropertyChanged(propertyName));

		protected Task ChangeInputViews(object viewKey)
		{
			Input.ViewType = viewKey as Type;
			OnPropertyChangedThreadSafe(nameof(Input));
			return Task.CompletedTask;
		}

		protected void ChangeInputViews2((Type viewType, object config) view)
		{
			Input.ViewType = view.viewType;
			Input.Config = view.config;
			OnPropertyChangedThreadSafe(nameof(Input));
		}

		void HandleMoreOptions() => ShowMoreOptions(true);

		void HandleDisconnect() => SDKDisconnectAndClosePopup();

		void BecomSearchingFor() => SetState(CardReaderState4.Searching);

		void StartListening() => CardReaderManager.StartListeningTransaction();

		void StopListening() => _ = CardReaderManager.StopListeningTransactionAsync();
	}

	/// <summary>
	/// The readers chosen in the reader settings, by name, with their identifiers.
	/// </summary>
	public class CardReaderConfiguration
	{
		public System.Collections.Generic.Dictionary<string, string> BluetoothSelectedDevices { get; set; }
	}

	/// <summary>
	/// The name a reader is connected by.
	/// </summary>
	public static class PairedDeviceNameProvider
	{
		public static string ProvideDeviceToConnectName(BelviLix.Common.IBluetoothScannedDevice device) => device?.Name;
	}

	/// <summary>
	/// The screen a card-reading popup was opened from.
	/// </summary>
	public interface ICardReadingParentViewModel
	{
		CardReaderState4? State { get; }
		PopupInput Input { get; }
		void SetState(CardReaderState4 newState);
		void CardReaderManager_OnDisconnected();
		void HandleCardReaderTermination();
		Task ChangeInputViews(string title, string message);
	}

	/// <summary>
	/// What a card-reading popup's parent shows of the reader.
	/// </summary>
	public interface ICardReadingViewController
	{
		CardReaderState4 State { get; }
		CardReaderState4 ConnectedState { get; }
		Button ConnectingView { get; }
		Button SearchingForView { get; }
		void ErrorMessage(string title, string message);
	}

	/// <summary>
	/// A card-reading popup's page.
	/// </summary>
	public interface ICardReadingView
	{
		void HandleBackButtonPressed();
		void StartLooking();
		Task ChangeInputViews(string title, string key);
	}

	/// <summary>
	/// Looks for and connects the reader built into the device.
	/// </summary>
	public interface ICardReaderConnectingViewModel
	{
		Task<bool> SearchForCardReaders();
		Task ConnectToCardReader();
	}

	/// <summary>
	/// The view a popup shows, with the configuration it was given, and its title and message.
	/// </summary>
	public class PopupInput
	{
		public Type ViewType { get; set; }
		public object Config { get; set; }
		public string Title { get; private set; }
		public string Message { get; private set; }

		public Task ChangeInputViews(string title, string message)
		{
			Title = title;
			Message = message;
			return Task.CompletedTask;
		}
	}

	/// <summary>
	/// The reader view that says what the phone lacks to connect (Bluetooth off, location off).
	/// </summary>
	public class RequirementNotMetView4 : ContentView
	{
		public RequirementNotMetView4()
		{
			var label = new Label();
			label.SetBinding(Label.TextProperty, nameof(RequirementNotMetConfig4.Message));
			Content = label;
		}
	}

	public class RequirementNotMetConfig4
	{
		public string Message { get; set; }
	}

	/// <summary>
	/// The card-reading popup of a device with a built-in reader.
	/// </summary>
	public abstract class CardReadingViewModel3 : AbstractCardReadingViewModel4
	{
		protected CardReadingViewModel3(AbstractPairingViewModel4 pairingViewModel, BelviLix.Common.IVP3300Manager cardReaderManager, BelviLix.Common.IVP3300BluetoothScanner bluetoothScanner, BelviLix.Common.IBluetoothServices bluetoothServices)
			: base(pairingViewModel, cardReaderManager, bluetoothScanner, bluetoothServices)
		{
		}

		public OBRViewType OBRType { get; set; }
	}

	public enum OBRViewType
	{
		Bluetooth,
		PhysicalDevice
	}

	/// <summary>
	/// The keys of the views the reader popups switch to.
	/// </summary>
	public static class GlobalMemory
	{
		public static class ViewKeys
		{
			public const string BluetoothDevicesKey = "BluetoothDevices";
		}
	}
}
