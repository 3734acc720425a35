/*
 * Creates users from a typed list of e-mails with one chosen role, or changes the role of an
 * existing user. A null userId means creation. Otherwise the key is loaded once on first
 * appearance, and its description fills the e-mail box, which stays disabled. Saving is guarded
 * against running twice. For new users, each unique e-mail is sent to the key service in turn, and
 * all outcomes are shown in CreatedUsersViewModel. For an existing user, the loaded key gets the
 * new role and is saved. Both paths return to the users list through GoBackToUsers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Creates users (one SSO key an e-mail, the e-mails typed with commas, spaces or new lines
    /// between them) with a role, or changes the role of an existing user.
    /// </summary>
    public class CreateUserViewModel : BaseViewModel
    {
        private static readonly Regex EmailPattern = new Regex(@"^[a-zA-Z0-9!#$%&'*+\/=?^_{|}~.-]+@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*(\.[a-zA-Z]{2,63})$", RegexOptions.CultureInvariant);
        /// <summary>
        /// Includes CR and LF so a pasted column of addresses splits. Runs such as ", " leave empty
        /// entries, which the split drops.
        /// </summary>
        private static readonly char[] EmailSeparators = { ',', ';', ' ', '\n', '\r', '\t' };

        private readonly IKeySettingService keySettingService;
        private readonly string userId;
        /// <summary>
        /// Set only when the load succeeds; EditUserAsync writes the role into this object.
        /// </summary>
        private KeyDetails existingUser;
        /// <summary>
        /// Cleared on the first load, so later appearances, e.g. after a popup closes, don't
        /// overwrite the chosen role.
        /// </summary>
        private bool shouldLoadDataOnAppearing = true;
        private bool _loading;
        private bool _saving;
        private string _emails;
        private string _emailsErrorText;
        private RoleType _selectedRoleType;
        private bool _isAdditionalRolesVisible;
        private bool _isTooltipMessageFrameVisible;
        private string _tooltipMessageText;

        public static CreateUserViewModel CreateUser() => new CreateUserViewModel(DIContainer.Instance.Resolve<IKeySettingService>(), null);

        public static CreateUserViewModel EditUser(string userId) => new CreateUserViewModel(DIContainer.Instance.Resolve<IKeySettingService>(), userId);

        public CreateUserViewModel(IKeySettingService keySettingService, string userId)
        {
            this.keySettingService = keySettingService;
            this.userId = userId;

            AdminRoleClickCommand = new Command(() => SelectedRoleType = RoleType.Admin);
            AdvancedRoleClickCommand = new Command(() => SelectedRoleType = RoleType.Advanced);
            StandardRoleClickCommand = new Command(() => SelectedRoleType = RoleType.Standard);
            ViewOnlyRoleClickCommand = new Command(() => SelectedRoleType = RoleType.ViewOnly);
            SaveOnlyRoleClickCommand = new Command(() => SelectedRoleType = RoleType.SaveOnly);
            AuthOnlyRoleClickCommand = new Command(() => SelectedRoleType = RoleType.AuthOnly);
            SaleOnlyRoleClickCommand = new Command(() => SelectedRoleType = RoleType.SaleOnly);
            // Toggling the extra roles also hides the tooltip frame.
            AdditionalRolesClickCommand = new Command(() => { IsAdditionalRolesVisible = !IsAdditionalRolesVisible; IsTooltipMessageFrameVisible = false; });
            CloseTooltipMessageFrameCommand = new Command(() => IsTooltipMessageFrameVisible = false);
            SaveCommand = new Command(async () => await SaveAsync());
        }

        public override string LeftText => "Cancel";
        public override Color LeftTextColor => Colors.DefaultRed;
        public override EventHandler LeftTextClick => Handle_CancelClick;

        public bool IsNew => userId == null;

        public string PageTitle => IsNew ? "Create Users" : "Edit User";

        public string SaveButtonText => IsNew ? "Create" : "Save Changes";

        /// <summary>
        /// Also false while saving; the Saving setter raises this change, so the box locks during a
        /// save.
        /// </summary>
        public bool IsEmailEnabled => IsNew && !Saving;

        public bool Loading { get => _loading; set => SetProperty(ref _loading, value); }

        public bool Saving
        {
            get => _saving;
            set { SetProperty(ref _saving, value); RaisePropertyChanged(nameof(IsEmailEnabled)); }
        }

        public string Emails { get => _emails; set => SetProperty(ref _emails, value); }

        public string EmailsErrorText
        {
            get => _emailsErrorText;
            set { SetProperty(ref _emailsErrorText, value); RaisePropertyChanged(nameof(IsEmailsErrorVisible)); }
        }

        public bool IsEmailsErrorVisible => !string.IsNullOrWhiteSpace(EmailsErrorText);

        public RoleType SelectedRoleType
        {
            get => _selectedRoleType;
            set
            {
                SetProperty(ref _selectedRoleType, value);
                // All seven flags are raised, because the old role's flag and the new one both
                // change.
                foreach (var name in new[] { nameof(IsAdminRoleSelected), nameof(IsAdvancedRoleSelected), nameof(IsStandardRoleSelected), nameof(IsViewOnlyRoleSelected),
                    nameof(IsSaveOnlyRoleSelected), nameof(IsAuthOnlyRoleSelected), nameof(IsSaleOnlyRoleSelected) })
                    RaisePropertyChanged(name);
            }
        }

        public bool IsAdminRoleSelected => SelectedRoleType == RoleType.Admin;
        public bool IsAdvancedRoleSelected => SelectedRoleType == RoleType.Advanced;
        public bool IsStandardRoleSelected => SelectedRoleType == RoleType.Standard;
        public bool IsViewOnlyRoleSelected => SelectedRoleType == RoleType.ViewOnly;
        public bool IsSaveOnlyRoleSelected => SelectedRoleType == RoleType.SaveOnly;
        public bool IsAuthOnlyRoleSelected => SelectedRoleType == RoleType.AuthOnly;
        public bool IsSaleOnlyRoleSelected => SelectedRoleType == RoleType.SaleOnly;

        public bool IsAdditionalRolesVisible
        {
            get => _isAdditionalRolesVisible;
            set { SetProperty(ref _isAdditionalRolesVisible, value); RaisePropertyChanged(nameof(AdditionalRolseText)); }
        }

        public string AdditionalRolseText => (IsAdditionalRolesVisible ? "-" : "+") + " Additional roles";

        public bool IsTooltipMessageFrameVisible { get => _isTooltipMessageFrameVisible; set => SetProperty(ref _isTooltipMessageFrameVisible, value); }

        public string TooltipMessageText { get => _tooltipMessageText; set => SetProperty(ref _tooltipMessageText, value); }

        /// <summary>
        /// Set by the page while a tooltip shows.
        /// </summary>
        public bool IsToolTipVisible { get; set; }

        public Command AdminRoleClickCommand { get; }
        public Command AdvancedRoleClickCommand { get; }
        public Command StandardRoleClickCommand { get; }
        public Command ViewOnlyRoleClickCommand { get; }
        public Command SaveOnlyRoleClickCommand { get; }
        public Command AuthOnlyRoleClickCommand { get; }
        public Command SaleOnlyRoleClickCommand { get; }
        public Command AdditionalRolesClickCommand { get; }
        public Command CloseTooltipMessageFrameCommand { get; }
        public Command SaveCommand { get; }

        /// <summary>
        /// The flag is cleared before the await, so an appearance during the load does not start a
        /// second one. A thrown exception is only logged; a failed result shows a popup.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            if (IsNew || !shouldLoadDataOnAppearing) return;
            shouldLoadDataOnAppearing = false;
            try
            {
                Loading = true;
                // The key service runs on the thread pool so the page stays responsive while
                // Loading shows.
                var result = await Task.Run(() => keySettingService.LoadKey(userId));
                if (result.IsSuccess)
                {
                    existingUser = result.Data;
                    Emails = existingUser.KeyDescription;
                    SelectedRoleType = existingUser.Role;
                }
                else
                {
                    await DisplayErrorResultPopup(result.ErrorMessage?.Message ?? "An error occurred. Please contact customer support");
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            finally
            {
                Loading = false;
            }
        }

        /// <summary>
        /// Every e-mail must be well formed and a role chosen; the error text says what is wrong.
        /// </summary>
        private bool Validate(out List<string> emails)
        {
            emails = (Emails ?? string.Empty).Split(EmailSeparators, StringSplitOptions.RemoveEmptyEntries).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (!emails.Any())
                EmailsErrorText = "Email is required.";
            else if (emails.FirstOrDefault(e => !EmailPattern.IsMatch(e)) is string invalid)
                EmailsErrorText = $"{invalid} is not a valid email.";
            else if (SelectedRoleType == RoleType.None)
                EmailsErrorText = "Choose a role.";
            else
                EmailsErrorText = string.Empty;
            // An empty error text counts as valid, so success depends on the text set just above.
            return !IsEmailsErrorVisible;
        }

        private async Task SaveAsync()
        {
            // Ignores taps while a save or the initial load is running.
            if (Saving || Loading) return;
            // Only new users are validated; an edit saves the loaded key with the selected role.
            if (IsNew && !Validate(out _)) return;
            try
            {
                Saving = true;
                if (IsNew)
                    await CreateUsersAsync();
                else
                    await EditUserAsync();
            }
            catch (Exception ex)
            {
                LogError(ex);
                await DisplayErrorResultPopup("An error occurred. Please contact customer support");
            }
            finally
            {
                Saving = false;
            }
        }

        private async Task CreateUsersAsync()
        {
            // Runs the validation again only to get the list; it already passed in SaveAsync, so
            // the error text stays empty.
            Validate(out var emails);
            var results = new List<CreatedUsersViewModel.CreatedUser>();
            // One awaited call per e-mail, so a refusal of one does not stop the rest. An
            // exception from any call skips the results screen, and SaveAsync shows a generic
            // error.
            foreach (var email in emails)
            {
                var response = await Task.Run(() => keySettingService.CreateUser(new Domain.Models.CreateUser(email, SelectedRoleType)));
                // A failed call uses the service message or "Not created". A successful call whose
                // data carries an errormessage also counts as refused. A null error marks the user
                // as created.
                var error = !response.IsSuccess ? response.ErrorMessage?.Message ?? "Not created"
                    : !string.IsNullOrEmpty(response.Data?.errormessage) ? response.Data.errormessage : null;
                results.Add(new CreatedUsersViewModel.CreatedUser(email, error));
            }

            var vm = new CreatedUsersViewModel(results, GoBackToUsers);
            // The results show modally; closing that popup runs GoBackToUsers.
            await NavPage.PushProviderModalAsync(PageResolver.Resolve(vm));
        }

        private async Task EditUserAsync()
        {
            // Changes the loaded key in place before sending it.
            existingUser.Role = SelectedRoleType;
            var response = await Task.Run(() => keySettingService.SaveKey(existingUser));
            // On success, the popup shows the returned refnum and returns to the list when closed.
            // On failure, the data's errormessage is preferred over the generic text.
            if (response.IsSuccess)
                await DisplaySuccessfullResultPopup("User saved", response.Data?.refnum, GoBackToUsers);
            else
                await DisplayErrorResultPopup(!string.IsNullOrEmpty(response.Data?.errormessage) ? response.Data.errormessage : "An error occurred. Please contact customer support");
        }

        /// <summary>
        /// Back to the users list, which reloads.
        /// </summary>
        private async Task GoBackToUsers()
        {
            await NavPage.PopProviderAsync(true);
        }
    }
}
