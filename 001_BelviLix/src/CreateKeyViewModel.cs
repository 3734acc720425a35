/*
 * Drives a page that creates, edits or duplicates a key through IKeySettingService. One of three
 * static factories sets the mode. When a key id is given, OnAppearing loads that key and copies it
 * into the bindable properties, whose setters raise notifications for the derived display flags. A
 * PropertyChanged handler on the view model itself revalidates the description and IP list after
 * each relevant change, keeps each result in a dictionary, and re-queries SaveCommand, whose
 * CanExecute reads that dictionary. Saving builds a KeyDetails from the current fields, calls
 * CreateKey or SaveKey depending on IsNew, then shows a result page or popup.
 */
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Dto;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Instances come only from the static factories below, since the constructor is private.
    /// </summary>
    public class CreateKeyViewModel : BaseViewModel
    {
        /// <summary>
        /// Loads, creates and saves keys; every call to it here is wrapped in Task.Run.
        /// </summary>
        private IKeySettingService keySettingService;
        /// <summary>
        /// Last validation result per property, keyed by nameof(Description) and nameof(IPList). It
        /// is null until the first validation runs, and a missing entry counts as valid in
        /// CanExecuteSave.
        /// </summary>
        private Dictionary<string, bool> KeyValidationStates;
        /// <summary>
        /// Id of the key to load; null for a fresh key, in which case nothing is loaded.
        /// </summary>
        private string keyId;
        /// <summary>
        /// Key returned by LoadKey, null until a load succeeds. In edit mode GenerateKeyForSave
        /// writes the new values into this same instance.
        /// </summary>
        KeyDetails existingKey;
        /// <summary>
        /// Descriptions of keys the caller already has, used for the case-insensitive duplicate
        /// check. Validate enumerates it, so it must not be null once the description is validated.
        /// </summary>
        List<string> existingKeyDescriptions;

        #region Properties
        public override string LeftText => "Cancel";
        public override Color LeftTextColor => Colors.DefaultRed;
        public override EventHandler LeftTextClick => new EventHandler(Handle_CancelClick);

        /// <summary>
        /// Fresh key: no id, so nothing is loaded, saving goes through CreateKey, and the button
        /// reads "Create and View".
        /// </summary>
        public static CreateKeyViewModel CreateKey(IKeySettingService keySettingService, List<string> existingKeyDescriptions)
        {
            return new CreateKeyViewModel(keySettingService, existingKeyDescriptions, null, true);
        }

        /// <summary>
        /// Existing key: loads it by id, saving updates it through SaveKey, and the button reads
        /// "Save Changes".
        /// </summary>
        public static CreateKeyViewModel EditKey(IKeySettingService keySettingService, List<string> existingKeyDescriptionsstring, string keyId)
        {
            return new CreateKeyViewModel(keySettingService, existingKeyDescriptionsstring, keyId, false);
        }

        /// <summary>
        /// Copy of an existing key: the source is loaded by id to prefill the fields, but IsNew is
        /// true. Saving therefore builds a new KeyDetails and calls CreateKey, and the duplicate
        /// check does not exempt the source key's own description.
        /// </summary>
        public static CreateKeyViewModel DuplicateKey(IKeySettingService keySettingService, List<string> existingKeyDescriptionsstring, string keyId)
        {
            return new CreateKeyViewModel(keySettingService, existingKeyDescriptionsstring, keyId, true);
        }

        private bool _isNew;
        public bool IsNew
        {
            get { return _isNew; }
            set
            {
                SetProperty(ref _isNew, value);
                RaisePropertyChanged(nameof(PageTitle));
            }
        }

        /// <summary>
        /// A duplicated key also shows "Create a Key", because it too sets IsNew.
        /// </summary>
        public string PageTitle => IsNew ? "Create a Key" : "Edit a Key";


        private KeyType _chosenKeyType;
        public KeyType ChosenKeyType
        {
            get { return _chosenKeyType; }
            set
            {
                SetProperty(ref _chosenKeyType, value);
                RaisePropertyChanged(nameof(DisplayChosenKeyType));
                RaisePropertyChanged(nameof(IsiFieldsTypeSelected));
                RaisePropertyChanged(nameof(IsDescriptionEntryVisible));
                // Changing the key type resets the description choice to Software and clears the
                // free text, so anything typed for the previous type is discarded. Code that
                // restores a key must set the type before the description fields.
                ChosenKeyDescriptionType = KeyDescriptionType.Software;
                Description = "";
            }
        }
        public string DisplayChosenKeyType => ChosenKeyType.Localization(true);

        private ObservableCollectionFast<BindableOptionsViewItem> _keyTypePickerValues;
        public ObservableCollectionFast<BindableOptionsViewItem> KeyTypePickerValues
        {
            get
            {
                // Built once, on first read, from the two key types, and the item matching the
                // current ChosenKeyType is marked selected. First throws if ChosenKeyType is
                // neither Standard nor IFields at that moment. After this, HandlKeyTypeOptionClick
                // keeps the mark in step.
                if (_keyTypePickerValues == null)
                {
                    var sourceDictionary = new Dictionary<KeyType, string>
                    {
                        { KeyType.Standard, KeyType.Standard.Localization(true) },
                        { KeyType.IFields, KeyType.IFields.Localization(true) }
                    };

                    _keyTypePickerValues = OptionsViewModel.Generate(sourceDictionary);

                    _keyTypePickerValues.First(e => e.Value != null && e.Value is KeyType && (KeyType)e.Value == ChosenKeyType).Select();
                }
                return _keyTypePickerValues;
            }
        }

        public bool IsiFieldsTypeSelected => ChosenKeyType == KeyType.IFields;

        private KeyDescriptionType _chosenKeyDescriptionType;
        public KeyDescriptionType ChosenKeyDescriptionType
        {
            get { return _chosenKeyDescriptionType; }
            set
            {
                // A description type change also decides whether the free-text entry shows and
                // which label it gets. The Description notification makes the PropertyChanged
                // handler revalidate the description.
                SetProperty(ref _chosenKeyDescriptionType, value);
                RaisePropertyChanged(nameof(DisplayChosenKeyDescriptionType));
                RaisePropertyChanged(nameof(IsDescriptionEntryVisible));
                RaisePropertyChanged(nameof(Description));
                RaisePropertyChanged(nameof(DescriptionLabelText));
            }
        }
        public string DisplayChosenKeyDescriptionType => ChosenKeyDescriptionType.Localization();

        private ObservableCollectionFast<BindableOptionsViewItem> _keyDescriptionTypePickerValues;
        public ObservableCollectionFast<BindableOptionsViewItem> KeyDescriptionTypePickerValues
        {
            get
            {
                // Same lazy build as the key type list, with four description types; Software is
                // the type the ChosenKeyType setter resets to.
                if (_keyDescriptionTypePickerValues == null)
                {
                    var sourceDictionary = new Dictionary<KeyDescriptionType, string>
                    {
                        { KeyDescriptionType.Software, KeyDescriptionType.Software.Localization() },
                        { KeyDescriptionType.Store, KeyDescriptionType.Store.Localization() },
                        { KeyDescriptionType.Website, KeyDescriptionType.Website.Localization() },
                        { KeyDescriptionType.Other, KeyDescriptionType.Other.Localization() }
                    };

                    _keyDescriptionTypePickerValues = OptionsViewModel.Generate(sourceDictionary);

                    _keyDescriptionTypePickerValues.First(e => e.Value != null && e.Value is KeyDescriptionType && (KeyDescriptionType)e.Value == ChosenKeyDescriptionType).Select();
                }
                return _keyDescriptionTypePickerValues;
            }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value); }
        }

        private string _descriptionErrorText;
        public string DescriptionErrorText
        {
            get { return _descriptionErrorText; }
            set
            {
                SetProperty(ref _descriptionErrorText, value);
                RaisePropertyChanged(nameof(IsDescriptionErrorVisible));
            }
        }
        /// <summary>
        /// Any non-blank error text shows the error; Validate sets it to "" to hide it.
        /// </summary>
        public bool IsDescriptionErrorVisible => !string.IsNullOrWhiteSpace(DescriptionErrorText);

        public bool IsDescriptionEntryVisible
        {
            get
            {
                // IFields keys always take free text; other key types take it only when the Other
                // description type is picked.
                if (ChosenKeyType == KeyType.IFields) return true;

                if (ChosenKeyDescriptionType == KeyDescriptionType.Other) return true;

                return false;
            }
        }

        /// <summary>
        /// Also used in the "is required" message built in Validate.
        /// </summary>
        public string DescriptionLabelText => ChosenKeyDescriptionType == KeyDescriptionType.Other ? "Custom Description" : "Description";


        private RoleType _selectedRoleType;
        public RoleType SelectedRoleType
        {
            get { return _selectedRoleType; }
            // All six role flags derive from SelectedRoleType, so every change re-announces them
            // all and the selection marker moves.
            set
            {
                SetProperty(ref _selectedRoleType, value);
                RaisePropertyChanged(nameof(IsAdminRoleSelected));
                RaisePropertyChanged(nameof(IsStandardRoleSelected));
                RaisePropertyChanged(nameof(IsViewOnlyRoleSelected));
                RaisePropertyChanged(nameof(IsSaveOnlyRoleSelected));
                RaisePropertyChanged(nameof(IsAuthOnlyRoleSelected));
                RaisePropertyChanged(nameof(IsSaleOnlyRoleSelected));
            }
        }
        public bool IsAdminRoleSelected => SelectedRoleType == RoleType.Admin;
        public bool IsStandardRoleSelected => SelectedRoleType == RoleType.Standard;
        public bool IsViewOnlyRoleSelected => SelectedRoleType == RoleType.ViewOnly;
        public bool IsSaveOnlyRoleSelected => SelectedRoleType == RoleType.SaveOnly;
        public bool IsAuthOnlyRoleSelected => SelectedRoleType == RoleType.AuthOnly;
        public bool IsSaleOnlyRoleSelected => SelectedRoleType == RoleType.SaleOnly;

        private bool _isAdditionalRolesVisible;
        /// <summary>
        /// Reads "- Additional roles" while the extra roles are expanded and "+ Additional roles"
        /// while they are collapsed.
        /// </summary>
        public string AdditionalRolseText => (IsAdditionalRolesVisible ? "-" : "+") + " Additional roles";
        public bool IsAdditionalRolesVisible
        {
            get { return _isAdditionalRolesVisible; }
            set
            {
                SetProperty(ref _isAdditionalRolesVisible, value);
                RaisePropertyChanged(nameof(AdditionalRolseText));
            }
        }

        private string _iPList;
        /// <summary>
        /// Free-text list of server IPs. Validate judges it with IPExtension.TryConvertIPsToList,
        /// and GenerateKeyForSave converts it with IPExtension.GetIPListString.
        /// </summary>
        public string IPList
        {
            get { return _iPList; }
            set { SetProperty(ref _iPList, value); }
        }

        private bool _showInvalidIPsMessage;
        public bool ShowInvalidIPsMessage
        {
            get { return _showInvalidIPsMessage; }
            set { SetProperty(ref _showInvalidIPsMessage, value); }
        }

        private bool _loading;
        /// <summary>
        /// Set by the constructor and by LoadKey, and cleared in LoadKey's finally block.
        /// </summary>
        public bool Loading
        {
            get { return _loading; }
            set { SetProperty(ref _loading, value); }
        }

        private bool _saving;
        /// <summary>
        /// True for the duration of HandleSave.
        /// </summary>
        public bool Saving
        {
            get { return _saving; }
            set { SetProperty(ref _saving, value); }
        }
        #endregion

        #region tooltip
        private string _tooltipMessageText;
        public string TooltipMessageText
        {
            get { return _tooltipMessageText; }
            set { SetProperty(ref _tooltipMessageText, value); }
        }

        private bool _isTooltipMessageFrameVisible;
        public bool IsTooltipMessageFrameVisible
        {
            get { return _isTooltipMessageFrameVisible; }
            set { SetProperty(ref _isTooltipMessageFrameVisible, value); }
        }
        #endregion

        #region SaveButtonText
        private string _saveButtonText;
        public string SaveButtonText
        {
            get { return _saveButtonText; }
            set { SetProperty(ref _saveButtonText, value); }
        }
        #endregion


        #region Commands
        /// <summary>
        /// Each role command selects one RoleType through HandleSelectRole.
        /// </summary>
        public Command AdminRoleClickCommand { get; }
        public Command StandardRoleClickCommand { get; }
        public Command ViewOnlyRoleClickCommand { get; }
        public Command SaveOnlyRoleClickCommand { get; }
        public Command AuthOnlyRoleClickCommand { get; }
        public Command SaleOnlyRoleClickCommand { get; }
        public Command AdditionalRolesClickCommand { get; }
        public Command ViewOnlyRoleLinkClickCommand { get; }

        /// <summary>
        /// Bound as the close command of both option pickers, and also run after a picker selection
        /// is applied.
        /// </summary>
        public Command ClosePicker { get; }
        public Command OpenKeyTypePickerCommand { get; }
        /// <summary>
        /// Receives the selected picker items; only the first one is handled.
        /// </summary>
        public Command<List<BindableOptionsViewItem>> KeyTypeOptionSelectedCommand { get; }
        public Command OpenKeyDescriptionTypePickerCommand { get; }
        public Command<List<BindableOptionsViewItem>> KeyDescriptionTypeOptionSelectedCommand { get; }

        public Command SaveCommand { get; }

        public Command CloseTooltipMessageFrameCommand { get; }
        #endregion

        #region Constructors
        private CreateKeyViewModel(IKeySettingService keySettingService, List<string> existingKeyDescriptions, string keyId, bool isNew)
        {
            this.keySettingService = keySettingService;
            this.existingKeyDescriptions = existingKeyDescriptions;
            this.keyId = keyId;
            IsNew = isNew;
            
            ///load key
            if (!string.IsNullOrEmpty(keyId) && existingKey == null)
            {
                // existingKey is always null at this point, so the loading state is on whenever a
                // key id was given, covering the time before OnAppearing starts the load.
                Loading = true;
            }

            AdminRoleClickCommand = new Command(() => HandleSelectRole(RoleType.Admin));
            StandardRoleClickCommand = new Command(() => HandleSelectRole(RoleType.Standard));
            ViewOnlyRoleClickCommand = new Command(() => HandleSelectRole(RoleType.ViewOnly));
            SaveOnlyRoleClickCommand = new Command(() => HandleSelectRole(RoleType.SaveOnly));
            AuthOnlyRoleClickCommand = new Command(() => HandleSelectRole(RoleType.AuthOnly));
            SaleOnlyRoleClickCommand = new Command(() => HandleSelectRole(RoleType.SaleOnly));
            AdditionalRolesClickCommand = new Command(HandleAdditionaRolesClick);
            ViewOnlyRoleLinkClickCommand = new Command(HandleViewOnlyRoleLinkOpen);

            ClosePicker = new Command(HandleClosePicker);
            OpenKeyTypePickerCommand = new Command(HandleOpenKeyTypePicker);
            KeyTypeOptionSelectedCommand = new Command<List<BindableOptionsViewItem>>((i) => HandlKeyTypeOptionClick(i.FirstOrDefault()));

            OpenKeyDescriptionTypePickerCommand = new Command(HandleOpenKeyDescriptionTypePicker);
            KeyDescriptionTypeOptionSelectedCommand = new Command<List<BindableOptionsViewItem>>((i) => HandlKeyDescriptionTypeOptionClick(i.FirstOrDefault()));


            SaveCommand = new Command(HandleSave, CanExecuteSave);
            // KeyValidationStates is still null here, so this first check enables Save.
            SaveCommand?.ChangeCanExecute();

            CloseTooltipMessageFrameCommand = new Command(() => HandleCloseTooltipMessageFrame());


            // Admin is the starting role. It is set before the handler below is attached, so it
            // triggers no validation; a loaded key's role replaces it later.
            SelectedRoleType = RoleType.Admin;

            // From here on, every property change runs the validation handler and refreshes
            // SaveCommand.
            PropertyChanged += CreateKeyViewModel_PropertyChanged;

            // A duplicate has a key id but is new, so it falls to "Create and View".
            if (!string.IsNullOrEmpty(keyId) && !isNew)
            {
                SaveButtonText = "Save Changes";
            }
            else
            {
                SaveButtonText = "Create and View";
            }
        }
        #endregion

        #region OnAppearing + APICalls
        public override async void OnAppearing()
        {
            // This is async void, so any exception from LoadKey would not reach the caller;
            // LoadKey catches its own.
            base.OnAppearing();

            // Re-announcing Description and IPList makes the PropertyChanged handler revalidate
            // both each time the page appears, so Save matches the current state of the fields.
            RaisePropertyChanged(nameof(Description));
            RaisePropertyChanged(nameof(IPList));

            // The load runs only once: after a success existingKey is set, and later appearances
            // skip it.
            if (!string.IsNullOrEmpty(keyId) && existingKey == null)
            {
                await LoadKey();
            }
        }

        private async Task LoadKey()
        {
            try
            {
                Loading = true;

                // The service call is run on the thread pool through Task.Run.
                var response = await Task.Run(async () =>
                {
                    return await keySettingService.LoadKey(keyId);
                });

                if (response.IsSuccess)
                {
                    existingKey = response.Data;

                    ///fill fields
                    FillFieldsFromExistingKey();
                }
                else
                {
                    // The server's message is used when present; otherwise the generic text is
                    // shown. The page is then popped, because there is no key to work on.
                    string message = !string.IsNullOrEmpty(response.ErrorMessage?.Message) ? response.ErrorMessage.Message : "An error occurred. Please contact customer support";
                    await DisplayAlert(PageTitle, message, "Done");

                    await NavPage.PopProviderAsync();
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and then handled like a failed response: an alert, then
                // leaving the page.
                LogError(ex);

                await DisplayAlert(PageTitle, "An error occurred. Please contact customer support", "Done");

                await NavPage.PopProviderAsync();
            }
            finally
            {
                // Runs on success and failure alike, clearing the flag the constructor may have
                // set.
                Loading = false;
            }
        }
        #endregion

        #region Init
        private void FillFieldsFromExistingKey()
        {
            if (existingKey != null)
            {
                // Setting the type first matters because its setter resets the description type
                // and clears Description, which would wipe values set before it. For IFields the
                // type change also makes the handler select SaveOnly, and the Role assignment
                // below then overwrites that with the stored role.
                ChosenKeyType = existingKey.KeyType;

                if (ChosenKeyType == KeyType.IFields)
                {
                    Description = existingKey.KeyDescription;
                }
                else
                {
                    // The stored words "software", "store" and "website", in any case, map back to
                    // the fixed types; ConvertDescriptionKeyTypeToString does the reverse.
                    // Anything else, such as "Billing API", becomes Other with that text in
                    // Description. A custom description equal to one of those words therefore
                    // reloads as the fixed type.
                    switch (existingKey.KeyDescription.ToLower())
                    {
                        case ("software"):
                            ChosenKeyDescriptionType = KeyDescriptionType.Software;
                            break;
                        case ("store"):
                            ChosenKeyDescriptionType = KeyDescriptionType.Store;
                            break;
                        case ("website"):
                            ChosenKeyDescriptionType = KeyDescriptionType.Website;
                            break;
                        default:
                            ChosenKeyDescriptionType = KeyDescriptionType.Other;
                            Description = existingKey.KeyDescription;
                            break;
                    }
                }

                SelectedRoleType = existingKey.Role;

                IPList = existingKey.WhiteListServerIPs;
            }
        }
        #endregion

        #region Role click
        private void HandleSelectRole(RoleType type)
        {
            SelectedRoleType = type;
        }

        private void HandleAdditionaRolesClick()
        {
            IsAdditionalRolesVisible = !IsAdditionalRolesVisible;

            //close tooltip if open
            IsTooltipMessageFrameVisible = false;
        }

        private void HandleViewOnlyRoleLinkOpen()
        {
            OpenLinkInBrowser("https://kb.example/api/");
        }

        /// <summary>
        /// A malformed address makes the Uri constructor throw. That, or any failure from
        /// Browser.OpenAsync, ends in the generic alert instead of propagating out of this async
        /// void method. External launch mode opens the system browser rather than an in-app view.
        /// </summary>
        private async void OpenLinkInBrowser(string uri)
        {
            try
            {
                Uri url = new Uri(uri);
                if (url != null)
                {
                    await Browser.OpenAsync(url, BrowserLaunchMode.External);
                }
            }
            catch (Exception)
            {
                await DisplayAlert("", "An error occurred. Please contact customer support", "Done");
            }
        }
        #endregion

        #region KeyType picker
        /// <summary>
        /// Pushes the shared option list as a modal page. It is built on the cached
        /// KeyTypePickerValues collection, so the selection mark persists between openings.
        /// </summary>
        private async void HandleOpenKeyTypePicker()
        {
            var vm = new OptionsViewModel("Type", false, KeyTypePickerValues, false, "Apply")
            {
                OptionSelectedCommand = KeyTypeOptionSelectedCommand,
                CloseOptionsCommand = ClosePicker
            };

            var keyTypePicker = new OptionsView(vm);
            await NavPage.PushProviderModalAsync(keyTypePicker);
        }

        /// <summary>
        /// Separators are ignored. Re-picking the current type returns early and leaves the picker
        /// open. Otherwise the selected mark moves from the old item to the new one, ChosenKeyType
        /// is set (which resets the description fields), the list is refreshed and the modal is
        /// closed.
        /// </summary>
        private void HandlKeyTypeOptionClick(BindableOptionsViewItem newClick)
        {
            if (newClick.IsSeparator) return;

            if (ChosenKeyType == (KeyType)newClick.Value)
            {
                return;
            }


            var oldClick = KeyTypePickerValues.First(e => e.Value != null && (KeyType)e.Value == ChosenKeyType);
            oldClick.Unselect();

            var click = KeyTypePickerValues.First(e => e.Value != null && (KeyType)e.Value == (KeyType)newClick.Value);
            click.Select();

            ChosenKeyType = (KeyType)newClick.Value;
            KeyTypePickerValues.Refresh();

            HandleClosePicker();
        }
        #endregion

        #region KeyDescriptionType picker
        private async void HandleOpenKeyDescriptionTypePicker()
        {
            var vm = new OptionsViewModel("Description", false, KeyDescriptionTypePickerValues, false, "Apply")
            {
                OptionSelectedCommand = KeyDescriptionTypeOptionSelectedCommand,
                CloseOptionsCommand = ClosePicker
            };

            var keyDescriptionTypePicker = new OptionsView(vm);
            await NavPage.PushProviderModalAsync(keyDescriptionTypePicker);
        }

        /// <summary>
        /// Same flow as the key type picker, applied to the description type; picking Other reveals
        /// the custom description entry.
        /// </summary>
        private void HandlKeyDescriptionTypeOptionClick(BindableOptionsViewItem newClick)
        {
            if (newClick.IsSeparator) return;

            if (ChosenKeyDescriptionType == (KeyDescriptionType)newClick.Value)
            {
                return;
            }


            var oldClick = KeyDescriptionTypePickerValues.First(e => e.Value != null && (KeyDescriptionType)e.Value == ChosenKeyDescriptionType);
            oldClick.Unselect();

            var click = KeyDescriptionTypePickerValues.First(e => e.Value != null && (KeyDescriptionType)e.Value == (KeyDescriptionType)newClick.Value);
            click.Select();

            ChosenKeyDescriptionType = (KeyDescriptionType)newClick.Value;
            KeyDescriptionTypePickerValues.Refresh();

            HandleClosePicker();
        }
        #endregion

        #region ClosePicker
        /// <summary>
        /// Pops the top modal page; both pickers rely on this to close.
        /// </summary>
        private async void HandleClosePicker()
        {
            await NavPage.PopProviderModalAsync();
        }
        #endregion

        #region Validation
        private void CreateKeyViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to the description type or text revalidate the description, and IP list
            // changes revalidate the IPs. Every property change, including the error flags set
            // during validation, ends by re-querying SaveCommand.
            switch (e.PropertyName)
            {
                case (nameof(ChosenKeyDescriptionType)):
                case (nameof(Description)):
                    SaveKeyValidationState(nameof(Description), Validate(nameof(Description)));
                    break;
                case (nameof(IPList)):
                    SaveKeyValidationState(nameof(IPList), Validate(nameof(IPList)));
                    break;
                // Only IFields forces a role. Switching back to Standard keeps whatever role is
                // selected at that time.
                case (nameof(ChosenKeyType)):
                    if (ChosenKeyType == KeyType.IFields)
                    {
                        HandleSelectRole(RoleType.SaveOnly);
                    }

                    break;
            }
            SaveCommand?.ChangeCanExecute();
        }

        /// <summary>
        /// Returns whether the named property is valid, and as a side effect sets its error
        /// display. Any other property name returns false.
        /// </summary>
        private bool Validate(string propertyName)
        {
            bool result = false;

            switch (propertyName)
            {
                case (nameof(IPList)):
                    // Validity is whatever IPExtension reports; the parsed list is discarded here.
                    result = IPExtension.TryConvertIPsToList(IPList, out _);

                    ShowInvalidIPsMessage = !result;
                    break;
                case (nameof(Description)):
                    // Cleared first so an earlier error disappears once the input becomes valid.
                    DescriptionErrorText = "";

                    if (ChosenKeyType == KeyType.IFields ||
                        ChosenKeyDescriptionType == KeyDescriptionType.Other)
                    {
                        if (string.IsNullOrWhiteSpace(Description))
                        {
                            // With Other chosen and a blank entry this reads "Custom Description
                            // is required."; for an IFields key with another description type it
                            // reads "Description is required.".
                            DescriptionErrorText = $"{DescriptionLabelText} is required.";
                            result = false;
                        }
                        else
                        {
                            ///if it's new
                            if (IsNew)
                            {
                                // Example: with existing ["Store", "My App"], an entry of "  my
                                // app " trims and lowercases to "my app", matches, and is
                                // rejected.
                                if (existingKeyDescriptions.Any(e => e.ToLower() == Description.Trim().ToLower()))
                                {
                                    result = false;
                                    DescriptionErrorText = "Another key exists with the same Description. Please define a different one.";
                                }
                                else
                                {
                                    result = true;
                                }
                            }
                            else
                            {
                                // When editing, the list entry equal to the key's own stored
                                // description is skipped. Saving an unchanged "My App" passes,
                                // while renaming it to another key's description fails.
                                if (existingKeyDescriptions.Any(e => e.ToLower() != existingKey.KeyDescription.ToLower()
                                                                && e.ToLower() == Description.Trim().ToLower()))
                                {
                                    result = false;
                                    DescriptionErrorText = "Another key exists with the same Description. Please define a different one.";
                                }
                                else
                                {
                                    result = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A fixed type is compared by its stored word; for example Store gives
                        // "store", which collides with an existing "Store". For new or duplicated
                        // keys, or before a key has loaded, no entry is exempted.
                        string keyDescriptionStringType = ConvertDescriptionKeyTypeToString(ChosenKeyDescriptionType);
                        // When editing, this key's own stored description is skipped.
                        if (!string.IsNullOrWhiteSpace(keyDescriptionStringType) && existingKeyDescriptions.Any(e => (IsNew || existingKey == null || e.ToLower() != existingKey.KeyDescription?.ToLower())
                                                                && e.ToLower() == keyDescriptionStringType.ToLower()))
                        {
                            result = false;
                            DescriptionErrorText = "Another key exists with the same Description. Please define a different one.";
                        }
                        else
                        {
                            result = true;
                        }
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// Gives the lowercase word stored for a fixed description type. Other yields null, and
        /// callers then use the free-text Description instead.
        /// </summary>
        private string ConvertDescriptionKeyTypeToString(KeyDescriptionType type)
        {
            switch (type)
            {
                case KeyDescriptionType.Software:
                    return "software";
                case KeyDescriptionType.Store:
                    return "store";
                case KeyDescriptionType.Website:
                    return "website";
                default:
                    return null;
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// Saving stays true for the whole request. Any exception from creating or editing ends in
        /// the generic alert rather than escaping this async void method.
        /// </summary>
        private async void HandleSave()
        {
            try
            {
                Saving = true;

                // IsNew chooses the service call, so a duplicate is created as a new key rather
                // than saved over its source.
                if (IsNew)
                {
                    await CreateKey();
                }
                else
                {
                    await EditKey();
                }
            }
            catch (Exception)
            {
                await DisplayAlert(PageTitle, "An error occurred. Please contact customer support", "Done");
            }
            finally
            {
                Saving = false;
            }
        }

        /// <summary>
        /// On success, the created key is shown on a modal page built from
        /// SuccessfulyCreateKeyViewModel, which gets GoBackToKeysSettings as its callback. On
        /// failure, the server's errormessage or the generic text is shown in an error popup.
        /// </summary>
        private async Task CreateKey()
        {
            var key = GenerateKeyForSave();

            var response = await Task.Run(async () =>
            {
                return  await keySettingService.CreateKey(key);
            });


            if (response.IsSuccess)
            {
                var vm = new SuccessfulyCreateKeyViewModel(response.Data.key, GoBackToKeysSettings);
                Page page = PageResolver.Resolve(vm);
                await NavPage.PushProviderModalAsync(page);
            }
            else
            {
                string message = !string.IsNullOrEmpty(response.Data?.errormessage) ? response.Data?.errormessage : "An error occurred. Please contact customer support";
                await DisplayErrorResultPopup(message);
            }

        }

        /// <summary>
        /// Same shape as CreateKey, but it saves over the loaded key and reports success with a
        /// popup showing the returned refnum.
        /// </summary>
        private async Task EditKey()
        {
            var key = GenerateKeyForSave();

            var response = await Task.Run(async () =>
            {
                return await keySettingService.SaveKey(key);
            });


            if (response.IsSuccess)
            {
                await DisplaySuccessfullResultPopup("Key saved", response.Data?.refnum, GoBackToKeysSettings);

            }
            else
            {
                string message = !string.IsNullOrEmpty(response.Data?.errormessage) ? response.Data?.errormessage : "An error occurred. Please contact customer support";
                await DisplayErrorResultPopup(message);
            }
        }

        /// <summary>
        /// Callback for the success page or popup; pops this page off the navigation stack.
        /// </summary>
        private async Task GoBackToKeysSettings()
        {
            await NavPage.PopProviderAsync(true);
        }

        /**helpers**/
        KeyDetails GenerateKeyForSave()
        {
            // New and duplicated keys get a fresh KeyDetails. When editing, the loaded existingKey
            // itself is updated, so whatever else it holds is sent back unchanged.
            KeyDetails key = IsNew ? new KeyDetails() : existingKey;

            key.Role = SelectedRoleType;
            key.KeyType = ChosenKeyType;

            if (ChosenKeyType == KeyType.IFields ||
                ChosenKeyDescriptionType == KeyDescriptionType.Other)
            {
                // Trimmed, matching the trimmed comparison in Validate.
                key.KeyDescription = Description.Trim();
            }
            else
            {
                // For example, Website stores "website".
                key.KeyDescription = ConvertDescriptionKeyTypeToString(ChosenKeyDescriptionType);
            }

            // The IP count is returned but not used here.
            key.WhiteListServerIPs = IPExtension.GetIPListString(IPList, out int count);

            return key;
        }


        /// <summary>
        /// Save is allowed unless a stored validation result is false; properties not yet validated
        /// do not block it. For example, states {Description: true, IPList: false} give false.
        /// </summary>
        private bool CanExecuteSave()
        {
            bool result = true;

            if (KeyValidationStates?.ContainsKey(nameof(IPList)) ?? false)
            {
                result &= KeyValidationStates[nameof(IPList)];
            }

            if (KeyValidationStates?.ContainsKey(nameof(Description)) ?? false)
            {
                result &= KeyValidationStates[nameof(Description)];
            }

            return result;
        }

        /// <summary>
        /// Creates the dictionary on first use and overwrites the previous result for that
        /// property.
        /// </summary>
        private void SaveKeyValidationState(string propertyName, bool newState)
        {
            if (KeyValidationStates == null)
                KeyValidationStates = new Dictionary<string, bool>();

            KeyValidationStates[propertyName] = newState;
        }
        #endregion

        #region Tooltip
        /// <summary>
        /// Hides the tooltip frame; HandleAdditionaRolesClick hides it as well.
        /// </summary>
        private void HandleCloseTooltipMessageFrame()
        {
            IsTooltipMessageFrameVisible = false;
        }
        #endregion
    }
}
