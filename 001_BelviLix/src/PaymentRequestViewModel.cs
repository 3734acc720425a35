/*
 * Builds a shareable payment request link for one of the payment-site forms returned by the
 * payment request service. On first appearance it loads the forms. It then loads the stored
 * payment-site setting, which picks the current form and supplies the previous link, and then
 * loads portal flags that seed every AmountLocked field. Assigning CurrentForms rebuilds
 * CurrentLinkParameters, a query string of the form's filled fields that is appended to FormURL to
 * open, email or copy the link; each of those actions also saves the current parameters as the
 * previous link. Other commands drive the form picker, the tooltips, refilling fields from the
 * previous link and an enrollment email request, while changes to Forms re-evaluate which commands
 * are enabled.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using BelviLix.Mobile.Data;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Domain.Models;
using Xamarin.Essentials;
using BelviLix.Mobile.Data.Http;
using System.Collections.Specialized;
using BelviLix.Common;
using System.Web;
using Acr.UserDialogs;
using Autofac;
using ToastPosition = Acr.UserDialogs.ToastPosition;

namespace BelviLix
{
    /// <summary>
    /// View model shared by the payment request page, its form picker and the enrollment sign-up
    /// popup, which all read and write the same state held here.
    /// </summary>
    public class PaymentRequestViewModel : BaseViewModel
    {
        private IPaymentRequestService paymentRequestService;

        private readonly SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel;
        private IPrincipalService principalService;
        private ISettingService settingService;
        /// <summary>
        /// Guards the OnDbaChanged subscription so repeated OnAppearing calls bind the handler only
        /// once; OnManagedDispose removes it again.
        /// </summary>
        private bool OnDBAChangedBoundOnce;
        private ISendEmailService sendEmailService;
        private IUserService userService;
        /// <summary>
        /// FormURL appends the current form's FormPath to this base, and the link parameters are
        /// appended after that.
        /// </summary>
        private const string PaymentSiteURLBase = "https://secure.paymentsite.example/";
        public string URLBase => PaymentSiteURLBase;
        public Thickness DefaultFrameMargin = new Thickness(25, 0, 25, 0);

        /// <summary>
        /// Callbacks registered by the view through the Set...Delegate methods; the tooltip click
        /// handlers invoke them when the matching tooltip is hidden.
        /// </summary>
        private OpenDelegate showSelectPaymentSiteTooltip;
        private OpenDelegate showPreviouslyGeneratedLinkTooltip;
        private GalnelorPaymentSiteSettingRecordData _settings;
        private string _currentLinkParameters;
        /// <summary>
        /// Saved from CurrentLinkParameters by the open, email and copy actions, so it normally has
        /// the same "?name=value&amp;..." shape.
        /// </summary>
        private string _previouslyGeneratedLinkParams;
        private ObservableCollectionFast<BindablePaymentSiteForm> _forms;
        private BindablePaymentSiteForm _currentForms;
        private bool _isLoading;
        /// <summary>
        /// When true, the next OnAppearing runs Load. It starts true and is set again on Android
        /// when the DBA selection changes.
        /// </summary>
        private bool LoadForms;
        /// <summary>
        /// While true, every read of FormPickerValues builds a fresh option list from Forms.
        /// </summary>
        private bool cleanFormPickekValue;
        public ObservableCollectionFast<BindableOptionsViewItem> _formPickerValues;
        private bool _isSelectPaymentSiteTooltipMessageVisible;
        private bool _isPreviouslyGeneratedLinkTooltipMessageVisible;
        private bool _savingPaymentSite;
        private bool _populatingFields;
        private bool _isPaymentSiteEnroll;
        private string _note;
        private bool _signingUp;
        private Thickness _frameMargin;

        /// <summary>
        /// Dependencies arrive through the constructor, apart from the two services that
        /// OpenConfirmPasswordPopup resolves from the container.
        /// </summary>
        public PaymentRequestViewModel(
            IPaymentRequestService paymentRequestService,
            ISettingService settingService,
            IPrincipalService principalService,
            ISendEmailService sendEmailService,
            SideMenuDBADropdownViewModel sideMenuDBADropdownViewModel,
            IUserService userService)
        {
            this.paymentRequestService = paymentRequestService;
            this.settingService = settingService;
            this.principalService = principalService;
            this.sendEmailService = sendEmailService;
            this.sideMenuDBADropdownViewModel = sideMenuDBADropdownViewModel;
            this.userService = userService;
            LoadForms = true;
            cleanFormPickekValue = true;
            // Assigned before Forms exists; the setter only builds the link, and with an empty
            // form and no sections that link is just "?".
            CurrentForms = new BindablePaymentSiteForm();

            CloseSitePickerCommand = new Command(HandleCloseFormsPicker);
            // Only the first item of the selection list is passed on to the click handler.
            FormOptionSelectedCommand = new Command<List<BindableOptionsViewItem>>(i => HandlePaymentSiteOptionClick(i.FirstOrDefault()));
            // Enabled only while IsPaymentSITESelectEnabled is true; Forms_CollectionChanged asks
            // the command to re-query this.
            OpenFormsPickerCommand = new Command(HandleOpenFormsPicker, () => IsPaymentSITESelectEnabled);
            SelectPaymentSiteTooltipClickCommand = new Command(HandleSelectPaymentSiteTooltipClick);
            PreviouslyGeneratedLinkTooltipClickCommand = new Command(HandlePreviouslyGeneratedLinkTooltipClick);
            ClosePaymentSiteTooltipMessageCommand = new Command(HandleClosePaymentSiteTooltipMessage);
            ClosePreviouslyGeneratedLinkTooltipMessageCommand = new Command(HandleClosePreviouslyGeneratedLinkTooltipMessage);
            // Shares the picker's rule: setting a default only makes sense when there are at least
            // two forms.
            SetAsDefaultPaymentSiteCommand = new Command(HandleSetAsDefaultPaymentSite, () => IsPaymentSITESelectEnabled);
            OpenPaymentLinkInBrowserCommand = new Command(HandleOpenPaymentLinkInBrowser);
            OpenEmailPageCommand = new Command(HandleOpenEmailPage);
            CopyPaymentLinkCommand = new Command(HandleCopyPaymentLink);
            CopyPreviouslyGeneratedPaymentLinkCommand = new Command(HandleCopyPreviouslyGeneratedPaymentLink);
            PopulateFieldsCommand = new Command(HandlePopulateFields);
            OpenSignUpPopupPageCommand = new Command(HandleOpenSignUpPopupPage);
            ClosePopupPageCommand = new Command(HandleClosePopupPage);
            SignUpCommand = new Command(HandleSignUp);
            Forms = new ObservableCollectionFast<BindablePaymentSiteForm>();
            // Subscribing here keeps the enabled state of the picker and set-default commands in
            // step with every Clear and ReplaceWith on Forms.
            Forms.CollectionChanged += Forms_CollectionChanged;
        }

        #region Properties

        private GalnelorPaymentSiteSettingRecordData Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                SetProperty(ref _settings, value);
            }
        }

        public string CurrentLinkParameters
        {
            get
            {
                return _currentLinkParameters;
            }
            set
            {
                SetProperty(ref _currentLinkParameters, value);
            }
        }

        public string PreviouslyGeneratedLinkParams
        {
            get
            {
                return _previouslyGeneratedLinkParams;
            }
            set
            {
                SetProperty(ref _previouslyGeneratedLinkParams, value);
            }
        }

        private ObservableCollectionFast<BindablePaymentSiteForm> Forms
        {
            get
            {
                return _forms;
            }
            set
            {
                SetProperty(ref _forms, value);
            }
        }

        public BindablePaymentSiteForm CurrentForms
        {
            get
            {
                return _currentForms;
            }
            // Order matters here: store the form, announce FormURL because it derives from the
            // form, then rebuild the link parameters, so switching forms always replaces the link
            // with the new form's fields.
            set
            {
                SetProperty(ref _currentForms, value);
                RaisePropertyChanged(nameof(FormURL));
                FillCurrentPaymentLink();
            }
        }

        /// <summary>
        /// With FormPath "abc" this yields the base followed by "abc"; with no current form it
        /// yields just the base.
        /// </summary>
        public string FormURL => URLBase + CurrentForms?.FormPath;

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                SetProperty(ref _isLoading, value);
            }
        }

        /// <summary>
        /// Maps each form to its FormPath, turns the map into option items through
        /// OptionsViewModel.Generate, and marks the item whose value is the current form as
        /// selected. Forms are compared by reference. When there are no forms the result is a new,
        /// empty collection.
        /// </summary>
        public ObservableCollectionFast<BindableOptionsViewItem> FormPickerValues
        {
            get
            {
                if (_formPickerValues == null || cleanFormPickekValue)
                {
                    _formPickerValues = new ObservableCollectionFast<BindableOptionsViewItem>();
                    Dictionary<BindablePaymentSiteForm, string> pairs = new Dictionary<BindablePaymentSiteForm, string>();
                    if (Forms != null && Forms.Any())
                    {
                        foreach (BindablePaymentSiteForm form in Forms)
                        {
                            pairs.Add(form, form.FormPath);
                        }
                        _formPickerValues = OptionsViewModel.Generate(pairs);

                        if (CurrentForms != null)
                        {
                            var currentGroup = _formPickerValues.FirstOrDefault(e => (BindablePaymentSiteForm)e.Value == CurrentForms);
                            currentGroup?.Select();
                        }
                    }
                }
                return _formPickerValues;
            }
        }

        public bool IsSelectPaymentSiteTooltipMessageVisible
        {
            get
            {
                return _isSelectPaymentSiteTooltipMessageVisible;
            }
            set
            {
                SetProperty(ref _isSelectPaymentSiteTooltipMessageVisible, value);
            }
        }

        public bool IsPreviouslyGeneratedLinkTooltipMessageVisible
        {
            get
            {
                return _isPreviouslyGeneratedLinkTooltipMessageVisible;
            }
            set
            {
                SetProperty(ref _isPreviouslyGeneratedLinkTooltipMessageVisible, value);
            }
        }

        public bool SavingPaymentSite
        {
            get
            {
                return _savingPaymentSite;
            }
            set
            {
                SetProperty(ref _savingPaymentSite, value);
            }
        }

        public bool PopulatingFields
        {
            get
            {
                return _populatingFields;
            }
            set
            {
                SetProperty(ref _populatingFields, value);
            }
        }

        public bool IsPaymentSiteEnroll
        {
            get
            {
                return _isPaymentSiteEnroll;
            }
            set
            {
                SetProperty(ref _isPaymentSiteEnroll, value);
            }
        }

        public string Note
        {
            get
            {
                return _note;
            }
            set
            {
                SetProperty(ref _note, value);
            }
        }

        public bool SigningUp
        {
            get
            {
                return _signingUp;
            }
            set
            {
                SetProperty(ref _signingUp, value);
            }
        }

        /// <summary>
        /// Fixed fee texts shown to the user and passed unchanged into the enrollment email.
        /// </summary>
        public string SetupFee => "$99.99";
        public string MonthlyFee => "$19.99";

        public Thickness FrameMargin
        {
            get
            {
                return _frameMargin;
            }
            set
            {
                SetProperty(ref _frameMargin, value);
            }
        }

        /// <summary>
        /// True only with two or more forms: 0 or 1 gives false and 2 gives true, because a single
        /// form leaves nothing to choose between.
        /// </summary>
        public bool IsPaymentSITESelectEnabled => (Forms?.Count() ?? 0) > 1;

        #endregion
        #region Commands

        public Command CloseSitePickerCommand { get; }

        public Command<List<BindableOptionsViewItem>> FormOptionSelectedCommand { get; }

        public Command OpenFormsPickerCommand { get; }

        public Command SelectPaymentSiteTooltipClickCommand { get; }

        public Command ClosePaymentSiteTooltipMessageCommand { get; }

        public Command PreviouslyGeneratedLinkTooltipClickCommand { get; }
        public Command ClosePreviouslyGeneratedLinkTooltipMessageCommand { get; }

        public Command SetAsDefaultPaymentSiteCommand { get; }

        public Command OpenPaymentLinkInBrowserCommand { get; }

        public Command OpenEmailPageCommand { get; }

        public Command CopyPaymentLinkCommand { get; }

        public Command CopyPreviouslyGeneratedPaymentLinkCommand { get; }

        public Command PopulateFieldsCommand { get; }

        public Command OpenSignUpPopupPageCommand { get; }

        public Command ClosePopupPageCommand { get; }

        public Command SignUpCommand { get; }

        #endregion

        #region Overriden Section

        public override string LeftText
        {
            get
            {
                // Yields null when the dropdown view model or its inner dropdown is missing.
                return sideMenuDBADropdownViewModel?.DropdownViewModel?.SelectedCompanyName;
            }
        }

        public override Color LeftTextColor
        {
            get
            {
                return Colors.Gray1;
            }
        }

        public override bool LeftTextAllCaps
        {
            get
            {
                return false;
            }
        }

        public override EventHandler LeftTextClick
        {
            get
            {
                // The text and the icon both open the same DBA popup; each read returns a new
                // handler instance.
                return new EventHandler(Handle_DBADropdownClick);
            }
        }

        public override string LeftIcon
        {
            get
            {
                return Images.ArrowDown;
            }
        }

        public override Color LeftIconColor
        {
            get
            {
                return Colors.DefaultRed;
            }
        }

        public override EventHandler LeftIconClick
        {
            get
            {
                return new EventHandler(Handle_DBADropdownClick);
            }
        }

        private void Handle_DBADropdownClick(object sender, EventArgs e)
        {
            // The popup receives the shared dropdown view model, so a choice made there raises
            // OnDbaChanged, which this view model handles.
            DBADropdownPopupPage popupPage = new DBADropdownPopupPage(sideMenuDBADropdownViewModel);
            NavPage.PushProviderModalAsync(popupPage, true);
        }

        /// <summary>
        /// async void, so callers cannot await it. The steps run in order: bind the DBA handler
        /// once, load forms if flagged, then rebuild the link from the current field values each
        /// time the page shows.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            if (!OnDBAChangedBoundOnce)
            {
                sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged += DropdownViewModel_OnDbaChanged;
                sideMenuDBADropdownViewModel.OnAppearing();
                OnDBAChangedBoundOnce = true;
                if (Device.RuntimePlatform == Device.iOS)
                {
                    RefreshNavBar();
                }
            }
            if (LoadForms)
            {
                // The flag is cleared before the await so that a second OnAppearing during a slow
                // load does not start another load.
                LoadForms = false;
                await Load();
            }

            // Runs after Load as well, because LoadPortalFlags changes AmountLocked values after
            // SetDefaultPaymentSite has already built a link.
            FillCurrentPaymentLink();
        }

        public override void OnManagedDispose()
        {
            base.OnManagedDispose();
            sideMenuDBADropdownViewModel.DropdownViewModel.OnDbaChanged -= DropdownViewModel_OnDbaChanged;
        }

        /// <summary>
        /// On Android the reload is deferred to the next OnAppearing through LoadForms; on iOS it
        /// starts at once and is not awaited. On other platforms only the nav bar refreshes.
        /// </summary>
        private void DropdownViewModel_OnDbaChanged()
        {
            RefreshNavBar();
            if (Device.RuntimePlatform == Device.Android)
            {
                LoadForms = true;
            }
            if (Device.RuntimePlatform == Device.iOS)
            {
                Load();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clears Forms, then loads the forms. Only when at least one form arrives does it load the
        /// setting, which selects the default form, and then the portal flags, which must come
        /// after the forms because they write into the forms' fields. Any error shows a generic
        /// alert, and the picker list is always marked for rebuild.
        /// </summary>
        private async Task Load()
        {
            try
            {
                IsLoading = true;
                Forms.Clear();
                bool isLoaded = await LoadForm();
                if (isLoaded)
                {
                    await LoadSetting(true);
                    await LoadPortalFlags();
                }
            }
            catch (Exception e)
            {
                await DisplayAlert("Payment site", "An error occurred. Please contact customer support", "Ok");
            }
            finally
            {
                IsLoading = false;
                cleanFormPickekValue = true;
            }
        }

        private async Task LoadSetting(bool setDefaultPaymentSite = false)
        {
            // The service call runs on the thread pool, and the result is handled back in this
            // method.
            ServiceResult<GalnelorPaymentSiteSettingRecordData> response = await Task.Run(async () =>
            {
                return await settingService.LoadPaymentSiteSettings();
            });
            // On failure Settings and PreviouslyGeneratedLinkParams keep their earlier values.
            if (response.IsSuccess)
            {
                Settings = response.Data;
                // The stored link is used as stored; each value is URL-decoded after the split.
                PreviouslyGeneratedLinkParams = Settings.PreviouslyGeneratedLink;
                // Only Load passes true. After a save the call merely refreshes the stored
                // previous link and leaves the selected form alone.
                if (setDefaultPaymentSite)
                {
                    SetDefaultPaymentSite();
                }
            }
        }

        /// <summary>
        /// Picks the form whose FormPath equals the saved Name, using exact, case-sensitive
        /// matching, and otherwise the first form, or null when Forms is empty. For example, with
        /// Name "b" and forms "a" and "b", form "b" is chosen; with Name "c", form "a" is chosen.
        /// </summary>
        private void SetDefaultPaymentSite()
        {
            if (Settings != null && !string.IsNullOrEmpty(Settings.Name) && Forms.Any(e => e.FormPath.Equals(Settings.Name)))
            {
                CurrentForms = Forms.First(e => e.FormPath.Equals(Settings.Name));
            }
            else
            {
                CurrentForms = Forms.FirstOrDefault();
            }
        }

        /// <summary>
        /// Writes AllowAdjustAmount into every field named AmountLocked across all sections of all
        /// forms. FillCurrentPaymentLink turns it back into the lock value when building the link.
        /// If the call fails, the fields are left unchanged.
        /// </summary>
        private async Task LoadPortalFlags()
        {
            ServiceResult<GalnelorPortalFlagsRecordData> response = await Task.Run(async () =>
            {
                return await settingService.LoadPortalFlags();
            });
            if (response.IsSuccess)
            {
                foreach (BindablePaymentSiteForm form in Forms)
                {
                    foreach (BindablePaymentSiteSection section in form.FormSections)
                    {
                        foreach (BindableLayout layout in section.SectLayout)
                        {
                            if (layout.FieldName == "AmountLocked")
                            {
                                layout.SetCurrentValue(response.Data.AllowAdjustAmount);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the service yields at least one form, and sets
        /// IsPaymentSiteEnroll to match. A null or empty response, or any exception, gives false.
        /// </summary>
        private async Task<bool> LoadForm()
        {
            try
            {
                IEnumerable<PaymentSiteForm> response = await Task.Run(async () =>
                {
                    return await paymentRequestService.GetPaymentRequestForms();
                });

                // ReplaceWith swaps the whole contents, which raises CollectionChanged and
                // re-evaluates the command enabled states.
                if (response != null && response.Any())
                {
                    Forms.ReplaceWith(Map(response));
                    IsPaymentSiteEnroll = true;
                    return true;
                }
                IsPaymentSiteEnroll = false;
                return false;
            }
            catch (Exception e)
            {
                if (e is RefreshTokenIsExpiredException)
                {
                    // An expired refresh token asks for the password again; once confirmed, the
                    // popup runs the full load again.
                    await OpenConfirmPasswordPopup();
                }
                else if (e is NoInternetConnectionException)
                {
                    // A missing connection gets its own message; every other failure gets the
                    // generic one.
                    await DisplayAlert("Send Payment Request", "An Internet connection is required to view Send Payment Request forms", "Ok");
                }
                else
                {
                    await DisplayAlert("Send Payment Request", "An error occurred. Please contact customer support", "Ok");
                }
                IsPaymentSiteEnroll = false;
                return false;
            }
        }

        /// <summary>
        /// Resolves both services from the container; the local userService shadows the field of
        /// the same name.
        /// </summary>
        private async Task OpenConfirmPasswordPopup()
        {
            IUserService userService = DIContainer.Instance.Resolve<IUserService>();
            IAuthenticationService authenticationService = DIContainer.Instance.Resolve<IAuthenticationService>();

            MFALoginConfirmationViewModel vm = new MFALoginConfirmationViewModel(authenticationService, userService, "To continue send payment request, please enter your password.", ()=>Load());
            MFALoginConfirmationPopupPage popupPage = new MFALoginConfirmationPopupPage(vm);
            await NavPage.PushProviderModalAsync(popupPage, true);
        }

        /// <summary>
        /// For each source form, takes the mapped sections and appends the generated custom
        /// section, if any, as the last section. A null or empty input gives an empty list.
        /// </summary>
        private List<BindablePaymentSiteForm> Map(IEnumerable<PaymentSiteForm> forms)
        {
            List<BindablePaymentSiteForm> list = new List<BindablePaymentSiteForm>();
            if (forms != null && forms.Any())
            {
                foreach (PaymentSiteForm form in forms)
                {
                    List<BindablePaymentSiteSection> sections = BindablePaymentSiteForm.MapSection(form.FormSection);
                    BindablePaymentSiteSection customPaymentSiteSection = GenerateCustomPaymentSiteFields(form.FormSettings);
                    if (customPaymentSiteSection != null)
                    {
                        sections.Add(customPaymentSiteSection);
                    }
                    BindablePaymentSiteForm bindableForm = new BindablePaymentSiteForm()
                    {
                        FormId = form.FormId,
                        FormLogo = form.FormLogo,
                        FormPath = form.FormPath,
                        FormSettings = form.FormSettings,
                        FormTitle = form.FormTitle,
                        FormSections = sections
                    };

                    list.Add(bindableForm);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns null when no commands are allowed. With exactly one command it builds a hidden
        /// section whose xCommand field is preset to that command. With two or more commands it
        /// builds a dropdown of localized label to CommandType options, with no preset value.
        /// </summary>
        private static BindablePaymentSiteSection GenerateCustomPaymentSiteFields(PaymentSiteSetting formSettings)
        {
            BindablePaymentSiteSection section = null;
            IEnumerable<CommandType> commands = formSettings.AllowedCommands;
            if (commands != null && commands.Any())
            {
                section = new BindablePaymentSiteSection(true);
                section.SectName = "Custom PaymentSITE Fields";
                section.SectLayout = new List<BindableLayout>();
                if (commands.Count() == 1)
                {
                    section.IsVisible = false;
                    // The field is hidden, yet it still carries the single command as its value,
                    // so FillCurrentPaymentLink emits xCommand for it.
                    section.SectLayout.Add(new BindableLayout("xCommand", "Transaction Type", false, PaymentSiteInputType.Hidden, false, false, null, commands.First()));
                }
                else
                {
                    var options = new List<KeyValuePair<object, object>>();
                    foreach (CommandType commandType in commands)
                    {
                        options.Add(new KeyValuePair<object, object>(Commands.CommandLocalization(commandType), commandType));
                    }

                    section.SectLayout.Add(new BindableLayout("xCommand", "Transaction Type", false, PaymentSiteInputType.Dropdown, false, false, options));
                }
            }
            return section;
        }

        #endregion

        #region FormPickerMethods

        /// <summary>
        /// Separators and reselecting the current form are ignored. Otherwise it unselects the old
        /// item, selects the new one, switches CurrentForms (which rebuilds the link), refreshes
        /// the list and closes the picker.
        /// </summary>
        private async void HandlePaymentSiteOptionClick(BindableOptionsViewItem newClick)
        {
            if (newClick.IsSeparator) return;
            if (CurrentForms == (BindablePaymentSiteForm)newClick.Value) return;

            BindableOptionsViewItem unselectObject = FormPickerValues.First(e => e.Value != null && (BindablePaymentSiteForm)e.Value == CurrentForms);
            unselectObject.Unselect();

            BindableOptionsViewItem selectObject = FormPickerValues.First(e => e.Value != null && (BindablePaymentSiteForm)e.Value == (BindablePaymentSiteForm)newClick.Value);
            selectObject.Select();

            CurrentForms = (BindablePaymentSiteForm)newClick.Value;

            FormPickerValues.Refresh();

            HandleCloseFormsPicker();
        }

        private async void HandleOpenFormsPicker()
        {
            // The picker shows FormPickerValues and routes its selection and close actions back to
            // this view model's commands.
            OptionsViewModel vm = new OptionsViewModel("Select the preferred PaymentSITE for your customer to make a payment", false, FormPickerValues, false, "Apply")
            {
                OptionSelectedCommand = FormOptionSelectedCommand,
                CloseOptionsCommand = CloseSitePickerCommand
            };
            OptionsView datePicker = new OptionsView(vm);
            await NavPage.PushProviderModalAsync(datePicker, true);
        }

        /// <summary>
        /// Pops the topmost modal page, which is the picker when this runs from a selection.
        /// </summary>
        private async void HandleCloseFormsPicker()
        {
            await NavPage.PopProviderModalAsync(true);
        }

        #endregion

        #region CreatePaymentRequestLinkMethod

        /// <summary>
        /// Builds the query string by walking sections and then fields in order. For example,
        /// Amount "10.00", a command field and an AmountLocked switch set to true give
        /// "?xCommand=...&amp;Amount=10.00&amp;AmountLocked=0". With no current form the result is
        /// empty; with a form but no filled fields it is "?".
        /// </summary>
        private void FillCurrentPaymentLink()
        {
            string paymentLink = "";
           
            if (CurrentForms != null)
            {
                paymentLink += "?";
                IEnumerable<List<BindableLayout>> sectionLayoutsWrapper = CurrentForms.FormSections?.Select(e => e.SectLayout);
                if (sectionLayoutsWrapper != null && sectionLayoutsWrapper.Any())
                {
                    foreach (List<BindableLayout> sectionLayouts in sectionLayoutsWrapper)
                    {
                        // Null and whitespace-only values are skipped, so cleared fields drop out
                        // of the link entirely.
                        IEnumerable<BindableLayout> filledLayouts = sectionLayouts.Where(e => e.CurrentValue != null && !string.IsNullOrWhiteSpace(e.CurrentValue.ToString()));
                        foreach (BindableLayout layout in filledLayouts)
                        {
                            if (layout.FieldName == "xCommand" && layout.CurrentValue is CommandType commandType)
                            {
                                // The command is written through Commands.ConvertFromTypeToString
                                // instead of the enum's own ToString. Names and values are
                                // URL-encoded, so "a b" becomes "a+b".
                                paymentLink += HttpUtility.UrlEncode(layout.FieldName) + "=" + HttpUtility.UrlEncode(Commands.ConvertFromTypeToString(commandType));
                            }
                            else if (layout.InputType == PaymentSiteInputType.Checkbox && layout.CurrentValue is bool boolValue)
                            {
                                // The switch holds the inverse of the lock flag, as
                                // LoadPortalFlags stores AllowAdjustAmount, so it is flipped back
                                // before being written: switch true emits AmountLocked=0, switch
                                // false emits AmountLocked=1.
                                if (layout.FieldName == "AmountLocked")
                                {
                                    boolValue = !boolValue;
                                }
                                // Checkbox values go out as 1 or 0, never as True or False.
                                int valueAsInt = boolValue ? 1 : 0;
                                paymentLink += HttpUtility.UrlEncode(layout.FieldName) + "=" + HttpUtility.UrlEncode(valueAsInt.ToString());
                            }
                            else
                            {
                                paymentLink += HttpUtility.UrlEncode(layout.FieldName) + "=" + HttpUtility.UrlEncode(layout.CurrentValue.ToString());
                            }

                            paymentLink += "&";
                        }
                    }
                }
            }

            // Removes the separator after the last pair; a bare "?" is left as it is.
            CurrentLinkParameters = paymentLink.TrimEnd('&');
        }

        #endregion

        #region Tooltip Section

        /// <summary>
        /// Called by the view so the view model can ask it to show the tooltip.
        /// </summary>
        public void SetShowSelectPaymentSiteTooltipDelegate(OpenDelegate openDelegate)
        {
            showSelectPaymentSiteTooltip = openDelegate;
        }

        public void SetShowPreviouslyGeneratedLinkTooltipDelegate(OpenDelegate openDelegate)
        {
            showPreviouslyGeneratedLinkTooltip = openDelegate;
        }

        /// <summary>
        /// When the tooltip is hidden, showing it is left to the delegate the view registered, and
        /// with none registered the click does nothing. When it is visible, the flag is cleared
        /// here.
        /// </summary>
        private void HandleSelectPaymentSiteTooltipClick()
        {
            if (!IsSelectPaymentSiteTooltipMessageVisible)
            {
                showSelectPaymentSiteTooltip?.Invoke();
            }
            else
            {
                IsSelectPaymentSiteTooltipMessageVisible = false;
            }
        }

        private void HandlePreviouslyGeneratedLinkTooltipClick()
        {
            if (!IsPreviouslyGeneratedLinkTooltipMessageVisible)
            {
                showPreviouslyGeneratedLinkTooltip?.Invoke();
            }
            else
            {
                IsPreviouslyGeneratedLinkTooltipMessageVisible = false;
            }
        }

        private void HandleClosePaymentSiteTooltipMessage()
        {
            IsSelectPaymentSiteTooltipMessageVisible = false;
        }

        private void HandleClosePreviouslyGeneratedLinkTooltipMessage()
        {
            IsPreviouslyGeneratedLinkTooltipMessageVisible = false;
        }

        #endregion

        #region Save Payment Site and open browser

        /// <summary>
        /// Saves the current form as the default while passing the stored previous link back
        /// unchanged, so only the default form changes. Exceptions are swallowed, and
        /// SavingPaymentSite is always cleared.
        /// </summary>
        private async void HandleSetAsDefaultPaymentSite()
        {
            try
            {
                SavingPaymentSite = true;
                await InternalSavePaymentSiteSettings(Settings.PreviouslyGeneratedLink, true);
            }
            catch (Exception)
            {
            }
            finally
            {
                SavingPaymentSite = false;
            }
        }

        /// <summary>
        /// Persists the current form's FormPath together with the given link. On success it reloads
        /// the setting without reselecting a form, so PreviouslyGeneratedLinkParams shows the saved
        /// link. On failure it runs a full Load, which rebuilds the forms and the selection. The
        /// showMessage flag only controls the popups.
        /// </summary>
        private async Task InternalSavePaymentSiteSettings(string previoslyGeneratedLink, bool showMessage = true)
        {
            GalnelorPaymentSiteSettingRecordData recordData = new GalnelorPaymentSiteSettingRecordData()
            {
                Name = CurrentForms.FormPath,
                PreviouslyGeneratedLink = previoslyGeneratedLink
            };
            ServiceResult<GalnelorPaymentSiteSettingsRecordResponse> response = await Task.Run(async () =>
            {
                return await settingService.SavePaymentSiteSettings(recordData);
            });
            if (response.IsSuccess)
            {
                if (showMessage)
                {
                    await DisplaySuccessfullResultPopup("PaymentSITE has been set as default", response.Data?.RefNum);
                }
                await LoadSetting();
            }
            else
            {
                if (showMessage)
                {
                    // The server's message is used when present; otherwise the generic text is
                    // shown.
                    string message = !string.IsNullOrEmpty(response.ErrorMessage?.Message) ? response.ErrorMessage?.Message : "An error occurred. Please contact customer support";
                    await DisplayErrorResultPopup(message);
                }
                await Load();
            }
        }

        /// <summary>
        /// The Uri is built first, so a malformed link throws into the catch and shows the alert.
        /// The current parameters are then saved quietly as the previous link, and the link opens
        /// in the external browser.
        /// </summary>
        private async void HandleOpenPaymentLinkInBrowser()
        {
            try
            {
                var url = GetLaymentLink();

                InternalSavePaymentSiteSettings(CurrentLinkParameters, false);
                if (url != null)
                {
                    await Browser.OpenAsync(url, BrowserLaunchMode.External);
                }
            }
            catch (Exception e)
            {
                await DisplayAlert("Payment link", "Someting go wrong with opening payment link in browser. Please Contact customer support.", "Ok");
            }
        }

        private Uri GetLaymentLink()
        {
            // For example, a base URL, FormPath "abc" and parameters "?Amount=5" concatenate into
            // one absolute URI.
            return new Uri(FormURL + CurrentLinkParameters);
        }

        /// <summary>
        /// Uses the stored previous parameters with the current form's URL, not the form those
        /// parameters were saved with.
        /// </summary>
        private Uri GetPreviouslyGeneratedLaymentLink()
        {
            return new Uri(FormURL + PreviouslyGeneratedLinkParams);
        }

        #endregion

        #region Email Page

        /// <summary>
        /// Saves the current parameters quietly, then passes the built link as a DI parameter to
        /// PaymentSiteEmailViewModel and pushes its resolved page, not as a modal. Any exception
        /// shows a generic alert.
        /// </summary>
        private async void HandleOpenEmailPage()
        {
            try
            {
                InternalSavePaymentSiteSettings(CurrentLinkParameters, false);

                Uri paymentLink = GetLaymentLink();
                ResolveViewModel(out PaymentSiteEmailViewModel paymentSiteEmailViewModel, null, new[] { paymentLink.ToDIParameter() });
                Page page = PageResolver.Resolve(paymentSiteEmailViewModel);
                await NavPage.PushProviderAsync(page);
            }
            catch
            {
                await DisplayAlert(null, "An error occurred. Please contact customer support", "Ok");
            }
        }

        #endregion

        /// <summary>
        /// Saves the current parameters quietly and copies the absolute link on the main thread.
        /// The toast is shown without waiting for the clipboard write to finish.
        /// </summary>
        private async void HandleCopyPaymentLink(object obj)
        {
            InternalSavePaymentSiteSettings(CurrentLinkParameters, false);
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Clipboard.SetTextAsync(GetLaymentLink().AbsoluteUri);
            });
            ToastProvider.ShowToast("Link Copied", Colors.Gray1, ToastPosition.Top);
        }

        /// <summary>
        /// Copies the previous link as stored; unlike the other copy command it saves nothing.
        /// </summary>
        private void HandleCopyPreviouslyGeneratedPaymentLink(object obj)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Clipboard.SetTextAsync(GetPreviouslyGeneratedLaymentLink().AbsoluteUri);
            });
            ToastProvider.ShowToast("Link Copied", Colors.Gray1, ToastPosition.Top);
        }

        /// <summary>
        /// Restores field values from the previous link and then rebuilds the parameters, so the
        /// current link matches the restored fields.
        /// </summary>
        private async void HandlePopulateFields()
        {
            try
            {
                PopulatingFields = true;
                await FillFields();
                FillCurrentPaymentLink();
            }
            catch (Exception e)
            {
                await DisplayAlert("Populate field", "An error occurred. Please contact customer support", "Ok");
            }
            finally
            {
                PopulatingFields = false;
            }
        }

        /// <summary>
        /// Sets every field of the current form: the value from the previous link when its name
        /// matches, otherwise null, so fields absent from that link are cleared. For example,
        /// "?Amount=5" sets Amount to "5" and clears the rest. The work is synchronous, and a
        /// completed task is returned.
        /// </summary>
        private Task FillFields()
        {
            Dictionary<string, string> inputValues = GetParametersFromPreviouslyGeneratedLink();
            IEnumerable<List<BindableLayout>> sectionLayoutsWrapper = CurrentForms.FormSections?.Select(e => e.SectLayout);
            if (sectionLayoutsWrapper != null && sectionLayoutsWrapper.Any())
            {
                foreach (List<BindableLayout> sectionLayouts in sectionLayoutsWrapper)
                {
                    foreach (BindableLayout layout in sectionLayouts)
                    {
                        if (inputValues != null && inputValues.TryGetValue(layout.FieldName, out var value))
                        {
                            layout.SetCurrentValue(value);
                        }
                        else
                        {
                            layout.SetCurrentValue(null);
                        }
                    }
                }
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns an empty dictionary when there is no previous link, so FillFields then clears
        /// every field.
        /// </summary>
        private Dictionary<string, string> GetParametersFromPreviouslyGeneratedLink()
        {
            Dictionary<string, string> inputValues = new Dictionary<string, string>();
            if (!string.IsNullOrWhiteSpace(PreviouslyGeneratedLinkParams))
            {
                inputValues = DeepLinkHelper.DecodeQueryParams(PreviouslyGeneratedLinkParams);
            }

            return inputValues;
        }

        #region SignUp Page

        /// <summary>
        /// Clears Note so the popup opens empty; the popup binds to this view model.
        /// </summary>
        private async void HandleOpenSignUpPopupPage()
        {
            Note = null;
            PaymentSiteEnrollSignUpPopupPage page = new PaymentSiteEnrollSignUpPopupPage(this);
            await NavPage.PushProviderModalAsync(page, true);
        }

        /// <summary>
        /// Closing is ignored while a sign-up request is in flight.
        /// </summary>
        private async void HandleClosePopupPage()
        {
            if (SigningUp) return;
            await NavPage.PopProviderModalAsync(true);
        }

        /// <summary>
        /// Re-entry is blocked by SigningUp. It collects the principal, the persisted user email as
        /// sender, two fixed recipients, the merchant id, the note, the current key and the fee
        /// texts, then sends the email on the thread pool. The popup is closed before the result is
        /// shown, whatever the outcome, and SigningUp is always cleared.
        /// </summary>
        private async void HandleSignUp()
        {
            try
            {
                if (SigningUp)
                {
                    return;
                }

                SigningUp = true;
                var principal = await principalService.GetPrincipalAsync();
                string userEmail = userService.GetPersistedUserEmail();

                string fromEmail = userEmail;
                List<string> emailTo = new List<string>()
                {
                    "agentsupport@agents.example",
                    "product@paymentsite.example",
                };

                var emailTemps = new EnrollWithPaymnetSiteTemplateParms(
                    emailTo,
                    fromEmail,
                    principal.CurrentKey.ValidationInfo.MerchantId.ToString(),
                    Note,
                    principal.CurrentKey.Key,
                    SetupFee,
                    MonthlyFee);

                var options = new EnrollWithPaymentSiteEmailOptions(emailTemps);
                ServiceResult response = await Task.Run(async () =>
                {
                    return await sendEmailService.SendEmail(options);
                });
                await NavPage.PopProviderModalAsync(true);

                if (response.IsSuccess)
                {
                    await DisplaySuccessfullResultPopup("Thank you for your upgrade request. You will be receiving an email confirmation within the next 48 hours once your account has been successfully upgraded. \n\n—The Belvilix Team");
                }
                else
                {
                    await DisplayErrorResultPopup("An error occurred. Please contact customer support");
                }
            }
            catch (Exception e)
            {
                await DisplayErrorResultPopup("An error occurred. Please contact customer support");
            }
            finally
            {
                SigningUp = false;
            }
        }

        #endregion

        /// <summary>
        /// Raised by Clear in Load and by ReplaceWith in LoadForm, so the picker and set-default
        /// enabled states follow the form count.
        /// </summary>
        private void Forms_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(IsPaymentSITESelectEnabled));
            OpenFormsPickerCommand?.ChangeCanExecute();
            SetAsDefaultPaymentSiteCommand?.ChangeCanExecute();
        }
    }
}
