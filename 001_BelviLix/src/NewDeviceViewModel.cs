/*
 * Drives the add or edit terminal form: the user enters an IP address, a port and a name, and Save
 * validates them, pairs the terminal through the payment engine and stores it. A private flow
 * state steers the screen, and each assignment to FlowState rewrites the main message, the sub
 * message and the busy flags. While pairing runs, status callbacks from the payment engine and
 * from the Settings events move the flow to an offline state with a reason, or back to Ready. A
 * refresh delegate must be set through SetRefreshDelegate before saving, because Save awaits it.
 */
using Acr.UserDialogs;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Enums;
using BelviLix.Domain.Models.PaymentEngine;
using BelviLix.Domain.Args;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public class NewDeviceViewModel : BaseViewModel
    {
        /// <summary>
        /// May be null; Save replaces it with a device built from the form fields, and the Yes path
        /// sets it back to null after storing.
        /// </summary>
        internal PEDevice device;
        /// <summary>
        /// Terminals already listed, read only to warn about a second entry with the same IP text.
        /// </summary>
        internal List<PEDevice> existingDevices;
        /// <summary>
        /// Set through SetRefreshDelegate; it is called with true when a save starts and with false
        /// once storing is done.
        /// </summary>
        internal RefreshDelegateAsync<bool> refreshDelegateAsync;

        internal readonly IIPDeviceStorageService storageService;

        private readonly IPaymentEngine paymentEngine;

        public NewDeviceViewModel(PEDevice device, List<PEDevice> existingDevices,
            IIPDeviceStorageService storageService, IPaymentEngine paymentEngine)
        {
            this.device = device;
            this.existingDevices = existingDevices;
            this.storageService = storageService;
            this.paymentEngine = paymentEngine;

            saveCommand = new Command(HandleSave);
            cancelCommand = new Command(HandleCancel);
            noCommand = new Command(HandleNo);
            yesCommand = new Command(HandleYes);

            PropertyChanged += NewDeviceViewModel_PropertyChanged;
        }

        public virtual bool IsNewDevice { get; }

        public string Title { get; set; }

        public string SaveButtonText { get; }

        public string DeviceNicknamePlaceholder { get; }

        public virtual string SaveAnywayMessageText { get; }

        private NewDeviceFlowState _flowState;
        /// <summary>
        /// Write-only, and the setter raises no change notice of its own; instead it runs
        /// HandleFlowStateChenged, which sets the messages and busy flags the screen binds to.
        /// </summary>
        public NewDeviceFlowState FlowState
        {
            set
            {
                _flowState = value;
                HandleFlowStateChenged();
            }
        }

        private string _ipAddress;
        public string IPAddress
        {
            get => _ipAddress;
            set
            {
                _ipAddress = value;
                // Notifies IsIPAddressValid rather than IPAddress, so a bound validity indicator
                // re-reads the text after each edit.
                OnPropertyChanged(nameof(IsIPAddressValid));
            }
        }

        /// <summary>
        /// The whole form shows while the flow waits for the user.
        /// </summary>
        public bool ShowAllContent => _flowState == NewDeviceFlowState.Ready || _flowState == NewDeviceFlowState.EditingDeviceFields;

        public bool IsIPAddressValid { get => Regex.IsMatch(_ipAddress ?? "", @"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}$") && System.Net.IPAddress.TryParse(_ipAddress, out _); }

        private string _ipAddressErrorText;
        public string IPAddressErrorText
        {
            set
            {
                _ipAddressErrorText = value;
                OnPropertyChanged(nameof(IPAddressErrorText));
            }
        }

        private string _port;
        public string Port
        {
            get => _port;
            set
            {
                _port = value;
                // Raising IsPortValid makes a binding re-read its getter, and that getter writes
                // PortErrorText.
                OnPropertyChanged(nameof(IsPortValid));
            }
        }

        private string _portErrorText;
        public string PortErrorText
        {
            set
            {
                _portErrorText = value;
                OnPropertyChanged(nameof(PortErrorText));
            }
        }

        /// <summary>
        /// The getter also writes the port error text as a side effect, through PortErrorText so
        /// a change notice is raised.
        /// </summary>
        public bool IsPortValid
        {
            get
            {
                if (string.IsNullOrEmpty(_port))
                {
                    PortErrorText = Domain.Resources.AppResources.Cannot_be_empty;
                    return false;
                }

                // Text such as "12a", or a number beyond the int range, fails TryParse.
                if (!int.TryParse(_port, out var portAsInt))
                {
                    PortErrorText = Domain.Resources.AppResources.Has_to_be_an_integer;
                    return false;
                }

                // Ports below 10000 are refused: "8080" parses to 8080 and fails here, while
                // "12000" passes.
                if (portAsInt < 10000)
                {
                    PortErrorText = Domain.Resources.AppResources.Cannot_be_smaller_than_10000;
                    return false;
                }

                return true;
            }
        }

        private bool _connectingDevice;
        public bool ConnectingDevice
        {
            set
            {
                _connectingDevice = value;
                OnPropertyChanged(nameof(ConnectingDevice));
            }
        }

        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
                // A name change asks the screen to re-read the messages, which may quote the name;
                // the stored sub message is not rewritten here.
                OnPropertyChanged(nameof(MainMessage));
                OnPropertyChanged(nameof(Submessage));
                OnPropertyChanged(nameof(SaveAnywayMessageText));
            }
        }

        private string _mainMessage;
        public string MainMessage
        {
            get => _mainMessage;
            set
            {
                _mainMessage = value;
                OnPropertyChanged(nameof(MainMessage));
            }
        }

        private string _submessage;
        public string Submessage
        {
            get => _submessage;
            set
            {
                // Null becomes empty. The {name} token is replaced once, when the value is set,
                // using the current name: with the name "Front", "Ping {name}" is stored as "Ping
                // Front". With no name, the token stays.
                _submessage = value ?? "";

                if (!string.IsNullOrEmpty(_name))
                {
                    _submessage = _submessage.Replace("{name}", _name);

                }

                OnPropertyChanged(nameof(Submessage));
            }
        }

        private bool _savingDevice;
        public bool SavingDevice
        {
            set
            {
                _savingDevice = value;
                OnPropertyChanged(nameof(SavingDevice));
            }
        }

        private readonly Command saveCommand;
        private readonly Command cancelCommand;
        private readonly Command noCommand;
        private readonly Command yesCommand;

        public Command SaveCommand => saveCommand;
        public Command CancelCommand => cancelCommand;
        public Command NoCommand => noCommand;
        public Command YesCommand => yesCommand;

        internal virtual async void HandleSave()
        {
            // Ignored while pairing runs; otherwise validation decides, and validation may itself
            // pair the terminal and ask about a duplicate IP.
            if (_flowState != NewDeviceFlowState.Initializing && await ValidateDeviceAsync())
            {
                // Parse only sees checked text, because ValidateDeviceAsync returns true only
                // after both the IP check and the port check pass.
                var ipAddr = System.Net.IPAddress.Parse(_ipAddress);
                var port = int.Parse(_port);

                // The form values replace the device object, so DeviceStatusResponse now matches
                // callbacks against the Id of this new object.
                device = new PEDevice(ipAddr, port, _name);
                await refreshDelegateAsync(true);
                // These subscriptions are removed again in the OK branch of
                // HandleDeviceInitializationResponse.
                Settings.DeviceStatusResponse += DeviceStatusResponse;
                Settings.TransactionStatusResponse += TransactionStatusResponse;
            }
        }

        private void NewDeviceViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Reacts only to a notice that carries the backing field's name, "_flowState"; the
                // FlowState setter calls the same handler directly.
                case nameof(_flowState):
                    HandleFlowStateChenged();
                    break;
            }
        }

        /// <summary>
        /// Ready only clears the busy flags and keeps the last messages. The three failure states
        /// clear both flags, and DeviceOffline quotes the current name. States that are not listed
        /// change nothing.
        /// </summary>
        private void HandleFlowStateChenged()
        {
            switch (_flowState)
            {
                case NewDeviceFlowState.Ready:
                    ConnectingDevice = false;
                    SavingDevice = false;
                    break;
                case NewDeviceFlowState.Initializing:
                    MainMessage = "Connecting device...";
                    Submessage = "Please wait";
                    break;
                case NewDeviceFlowState.SavingDevice:
                    Submessage = "";
                    MainMessage = "Saving device...";
                    SavingDevice = true;
                    break;
                case NewDeviceFlowState.DeviceOffline:
                    Submessage = "Please make sure the device is on and connected to the internet.";
                    MainMessage = $"Can't connect to {_name}";
                    ConnectingDevice = false;
                    SavingDevice = false;
                    break;
                case NewDeviceFlowState.KrocsOffline:
                    Submessage = "";
                    MainMessage = "Can't connect to Krocs";
                    ConnectingDevice = false;
                    SavingDevice = false;
                    break;
                case NewDeviceFlowState.IncorrectPairCode:
                    Submessage = "";
                    MainMessage = "Incorrect Key";
                    ConnectingDevice = false;
                    SavingDevice = false;
                    break;
            }
        }

        internal virtual async void HandleDeviceInitializationResponse(ServiceResult result)
        {
            // Results that are not listed below leave the flow state as it is.
            switch (result.Result)
            {
                case CommonResults.OK:

                    var savedDevice = await storageService.UpsertDevice(device);

                    // The two-second delay and the optional error dialog run together, so the
                    // screen waits at least two seconds and, if storing failed, until the dialog
                    // is closed.
                    var tasksToWaitFor = new List<Task>
                    {
                        Task.Delay(2000)
                    };

                    if (!savedDevice)
                    {
                        tasksToWaitFor.Add(DialogService.DisplayAlertAsync(
                            "Error",
                            "Couldn't store the device. Please close the app and try again.",
                            "OK"));
                    }

                    await Task.WhenAll(tasksToWaitFor);

                    // Stops listening to Settings before the return to Ready, matching the
                    // subscriptions made in HandleSave.
                    Settings.DeviceStatusResponse -= DeviceStatusResponse;
                    Settings.TransactionStatusResponse -= TransactionStatusResponse;

                    FlowState = NewDeviceFlowState.Ready;
                    await refreshDelegateAsync(false);

                    break;
                case CommonResults.DEVICE_IS_OFFLINE:
                    FlowState = NewDeviceFlowState.DeviceOffline;
                    break;
                case CommonResults.KROCS_IS_OFFLINE:
                    FlowState = NewDeviceFlowState.KrocsOffline;
                    break;
                case CommonResults.KROCS_OFFLINE_INVALID_COMPANY_SUB_KEY:
                    FlowState = NewDeviceFlowState.IncorrectPairCode;
                    break;
            }
        }

        private void DeviceStatusResponse(Guid transactionId, string message, System.Drawing.Color color)
        {
            // Only callbacks for the terminal being edited count; other ids and other messages are
            // ignored.
            if (device != null && device.Id == transactionId)
            {
                switch (message)
                {
                    case ResponseKeys.DEVICE_UNAVAIDABLE_BUSY:
                        // The state is set first because its handler writes a generic sub message
                        // for DeviceOffline; the specific reason then replaces it.
                        FlowState = NewDeviceFlowState.DeviceOffline;
                        Submessage = "The device is busy performing another transaction.";
                        break;
                    case ResponseKeys.DEVICE_UNAVAIDABLE_WRONG_MODE:
                        FlowState = NewDeviceFlowState.DeviceOffline;
                        Submessage = "The device is not set to Krocs mode.";
                        break;
                    default:
                        return;
                }
            }
        }

        private void TransactionStatusResponse(Guid transactionId, string message, System.Drawing.Color color)
        {
            // Unlike DeviceStatusResponse, this handler makes no id check, so any transaction
            // message of these kinds moves the flow.
            switch (message)
            {
                case ResponseKeys.TERMINAL_OFFLINE:
                    FlowState = NewDeviceFlowState.DeviceOffline;
                    Submessage = "The device can't connect to the terminal.";
                    break;
                case ResponseKeys.PROBLEM_WITH_CONNECTION_TO_MERCHANT:
                    FlowState = NewDeviceFlowState.DeviceOffline;
                    Submessage = "Merchant account might not be configured.";
                    break;
                case ResponseKeys.TERMINAL_WRONG_MODE:
                    FlowState = NewDeviceFlowState.DeviceOffline;
                    Submessage = "The device is not set to the terminal mode.";
                    break;
                case ResponseKeys.TERMINAL_ABORTED:
                    FlowState = NewDeviceFlowState.DeviceOffline;
                    Submessage = "The device is busy performing another transaction.";
                    break;

                // A successful key exchange returns the form to Ready.
                case ResponseKeys.CONNECTION_Key_SUCCESSFUL:
                    FlowState = NewDeviceFlowState.Ready;
                    break;
            }
        }

        private async Task<bool> ValidateDeviceAsync()
        {
            // A bad IP sets its error text and stops before the port is checked.
            if (string.IsNullOrEmpty(_ipAddress) || !IsIPAddressValid)
            {
                IPAddressErrorText = "Please enter the valid IP Address. Use ### format for all octets.";
                return false;
            }

            // The port getter writes its own error text.
            if (!IsPortValid)
            {
                return false;
            }

            // An existing device that storage does not know yet is accepted without pairing. A
            // stored device gets a fresh key, which is saved, and is then paired again. With no
            // device, pairing runs directly.
            if (device != null)
            {
                if (!await storageService.DeviceExists(device))
                {
                    return true;
                }

                device.RefreshKey().Save();
            }

            return await InitializeDeviceAsync();
        }

        /// <summary>
        /// The terminal being edited, whether it is paired in live (ECR) mode, and the key it is
        /// paired with.
        /// </summary>
        internal Task<bool> IsEcrLive => Task.FromResult(device?.IsEcrLive ?? false);
        internal string ecrId => device?.DeviceKey;

        /// <summary>
        /// Both helpers go through the FlowState setter, so the messages and busy flags update as
        /// well.
        /// </summary>
        internal void StartSaving() => FlowState = NewDeviceFlowState.SavingDevice;
        internal void StopSaving() => FlowState = NewDeviceFlowState.Ready;

        /// <summary>
        /// Tells the screen that opened this one to reload its terminals.
        /// </summary>
        internal void InvokeRefreshDelegate(DeviceOperation operation) => refreshDelegateAsync?.Invoke(true);

        public void SetRefreshDelegate(RefreshDelegateAsync<bool> refreshDelegateAsync)
        {
            this.refreshDelegateAsync = refreshDelegateAsync;
        }

        private async void HandleCancel()
        {
            // A new device warns only once a name has been typed; an existing device warns only
            // when the name differs from its stored name.
            var isWarningWanted = IsNewDevice ? !string.IsNullOrEmpty(_name) : device.Name != _name;
            if (!isWarningWanted || await DisplayAlert("Warning", "You have to leave the page. Are you sure you want to cancel?", "Yes", "No"))
            {
                await GoBackAsync();
            }
        }

        private async void HandleNo()
        {

            await GoBackAsync();
        }

        private async void HandleYes()
        {

            // The flow shows Saving while the upsert runs and returns to Ready after it.
            // KeepOldDevice runs first, because the argument is evaluated before the call.
            FlowState = NewDeviceFlowState.SavingDevice;
            await storageService.UpsertDevice(device, KeepOldDevice());
            FlowState = NewDeviceFlowState.Ready;

            device = null;

            await refreshDelegateAsync(false);
            await GoBackAsync();
        }

        private async Task<bool> InitializeDeviceAsync()
        {
            var deviceArgs = new PaymentEngineDeviceArgs
            {
                IPAddress = _ipAddress,
                Port = _port,
                Device = _name,
            };

            FlowState = NewDeviceFlowState.Initializing;

            // A device without an Id is paired under Guid.Empty; both handlers are passed so the
            // engine can report status during pairing.
            var result = await paymentEngine.InitializeDevice(device?.Id ?? Guid.Empty, deviceArgs, DeviceStatusResponse, TransactionStatusResponse);

            // On OK the duplicate check decides the result, and a refusal returns the form to
            // Ready.
            if (result.Result == CommonResults.OK)
            {
                var confirmed = await ConfirmDuplicateIPAsync();
                if (!confirmed)
                {
                    FlowState = NewDeviceFlowState.Ready;
                }

                return confirmed;
            }

            // Failure results are mapped to flow states; this call is async void and not awaited,
            // and returning false stops the save.
            HandleDeviceInitializationResponse(result);

            return false;
        }

        private async Task<bool> ConfirmDuplicateIPAsync()
        {
            var existingDevicesWithIP = existingDevices.Where(element => element.IPAddress?.ToString() == _ipAddress).ToList();

            if (existingDevicesWithIP.Count == 0)
            {
                return true;
            }

            var goodToGo = false;

            // Only the first match is named; a Yes/No dialog then decides, and Yes returns true.
            await UserDialogs.Instance.AlertAsync("There's a device with the same IP in the list - '" + existingDevicesWithIP[0].Name + "'");

            var answer = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Device already exists", "Do you want to save it anyway?", "Yes", "No");
            if (answer)
            {
                goodToGo = true;
            }

            return goodToGo;
        }

        /// <summary>
        /// Keeps the OldDevice reference across CopyFrom, which here copies the device onto itself,
        /// and always returns true; HandleYes passes that value to UpsertDevice.
        /// </summary>
        private bool KeepOldDevice()
        {
            var oldDevice = device.OldDevice;

            device.CopyFrom(deviceFromRestAPI: false, device: this.device);

            device.OldDevice = oldDevice;

            return true;
        }
    }
}
