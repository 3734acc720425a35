/*
 * Drives a popup page that lists users loaded from keySettingService, filters them by email and
 * role, and lets the user add, edit or delete an entry through a per-row options popup. The filter
 * criteria come from BubblesViewModel, which this page shares with the filter page it opens. Data
 * flows from LoadUsers into AllUsers, and whenever AllUsers raises CollectionChanged,
 * InternalFilterUsers rebuilds FilteredUsers, whose own change handler updates the result count
 * and the NoData/HasData flags. The selected row is whichever BindableUser has IsPopupOpen set, so
 * edit and delete read it before SetUserOptionsPopupOpenOnUsers(null) clears every row.
 */
using Autofac.Core;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Dto;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public class UsersViewModel : PopupViewModel
    {
        /// <summary>
        /// Used both to fetch the user list and to delete a user by its UserId.
        /// </summary>
        IKeySettingService keySettingService;
        private ObservableCollectionFast<BindableUser> _allUsers;

        private ObservableCollectionFast<BindableUser> _filteredUsers;

        private bool _loading;

        private bool _deleting;

        private double _numOfResults;

        private Command _clearFiltersCommand;

        /// <summary>
        /// Starts true so the first appearance fetches users. It is cleared after a load and set
        /// again from a bool handed back by a popped page.
        /// </summary>
        private bool shouldLoadDataInOnAppearing = true;

        /// <summary>
        /// Taken from PageExitState.StateChanged. While true, each OnAppearing reruns filtering.
        /// </summary>
        private bool filterUser = false;

        /// <summary>
        /// Loading starts true so the page shows its loading state instead of the empty state
        /// before the first fetch. The two subscriptions chain AllUsers changes into refiltering
        /// and FilteredUsers changes into the result count.
        /// </summary>
        public UsersViewModel(IKeySettingService keySettingService, UserFilterBubblesViewModel _bubblesViewModel)
        {
            this.keySettingService = keySettingService;
            BubblesViewModel = _bubblesViewModel;
            Loading = true;
            OpenDeleteUserConfirmPopupPageCommand = new Command(HandleOpenDeleteUserConfirmPopupPage);
            DeleteUserCommand = new Command(HandleDelete);
            OpenNewUserCommand = new Command(HandleOpenNewUser);
            OpenEditUserCommand = new Command(HandleOpenEditUser);
            CloseDeleteUserConfirmPopupCommand = new Command(HandleCloseDeleteUserConfirmPopup);
            AllUsers.CollectionChanged += AllUsers_CollectionChanged;
            FilteredUsers.CollectionChanged += FiltredUsers_CollectionChanged;
        }

        public override string LeftText => "Back";

        public override Color LeftTextColor => Colors.NavigationBackButtonTextColor;

        /// <summary>
        /// The back text and the back icon both route to the same cancel handler.
        /// </summary>
        public override EventHandler LeftTextClick => Handle_CancelClick;

        public override string LeftIcon => Images.ArrowLeft;

        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;

        public override EventHandler LeftIconClick => Handle_CancelClick;

        public override string RightIcon => "open_filter.png";

        public override Color RightIconColor => Colors.Gray8;

        /// <summary>
        /// The filter icon opens the filter page built in OpenFilters.
        /// </summary>
        public override EventHandler RightIconClick => OpenFilters;


        public ObservableCollectionFast<BindableUser> AllUsers => _allUsers ?? (_allUsers = new ObservableCollectionFast<BindableUser>());

        public ObservableCollectionFast<BindableUser> FilteredUsers => _filteredUsers ?? (_filteredUsers = new ObservableCollectionFast<BindableUser>());

        public UserFilterBubblesViewModel BubblesViewModel { get; }

        /// <summary>
        /// ResultsFoundVisible, NoData and HasData are computed from Loading, so they are raised
        /// here to keep bound views current.
        /// </summary>
        public bool Loading { get => _loading; set { SetProperty(ref _loading, value); RaisePropertyChanged("ResultsFoundVisible"); RaisePropertyChanged("NoData"); RaisePropertyChanged("HasData"); } }

        public bool Deleting { get => _deleting; set => SetProperty(ref _deleting, value); }

        public bool ResultsFoundVisible => Loading == false;

        /// <summary>
        /// For example, a count of 1 gives "1 Result Found" and a count of 3 gives "3 Results
        /// Found".
        /// </summary>
        public string ResultsFound => $"{NumOfResults} Result{(NumOfResults != 1 ? "s" : "")} Found";

        /// <summary>
        /// NoData and HasData are both false while loading, so neither the empty state nor the list
        /// shows during a fetch.
        /// </summary>
        public bool NoData => Loading == false && NumOfResults == 0;

        public bool HasData => Loading == false && NumOfResults > 0;

        double NumOfResults
        {
            get { return _numOfResults; }
            set
            {
                // Dependents are raised only when SetProperty reports that the value changed.
                if (SetProperty(ref _numOfResults, value))
                {
                    RaisePropertyChanged("ResultsFound");
                    RaisePropertyChanged("NoData");
                    RaisePropertyChanged("HasData");
                }
            }
        }

        /// <summary>
        /// Each read builds a new filter from the bubbles as they are at that moment.
        /// </summary>
        IUserFilter ProduceUserFilter => BubblesViewModel.ProduceFilter();

        /// <summary>
        /// True when at least one row has its options popup open. An empty list gives false.
        /// </summary>
        public bool IsUserOptionsPopupVisible => AllUsers != null && AllUsers.Any() && AllUsers.Any(e => e.IsPopupOpen);

        public Command ClearFiltersCommand => _clearFiltersCommand ?? (_clearFiltersCommand = new Command(HandleClearFilters));

        public Command OpenNewUserCommand { get; }

        public Command OpenEditUserCommand { get; }

        public Command OpenDeleteUserConfirmPopupPageCommand { get; }

        public Command DeleteUserCommand { get; }

        public Command CloseDeleteUserConfirmPopupCommand { get; }

        /// <summary>
        /// The bubble-removal subscription is added on every appearance and removed in
        /// OnDisappearing, so refiltering on removal only happens while the page is visible. Users
        /// load before filtering runs because filtering reads AllUsers.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            BubblesViewModel.OnAfterBubbleRemove += BubblesViewModel_OnAfterBubbleRemove;
            if (shouldLoadDataInOnAppearing)
            {
                await LoadUsers();
                shouldLoadDataInOnAppearing = false;
            }
            if (filterUser)
            {
                FilterUsers();
            }
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            BubblesViewModel.OnAfterBubbleRemove -= BubblesViewModel_OnAfterBubbleRemove;
        }

        /// <summary>
        /// Handles what a popped page hands back. A PageExitState from the filter page decides
        /// whether to refilter, and a bool decides whether to reload. Any other type leaves both
        /// flags unchanged.
        /// </summary>
        public override void OnWillBecomeVisibleAfterPop(object data)
        {
            if (data is HistoryFiltersViewModel.PageExitState)
            {
                HistoryFiltersViewModel.PageExitState pageExitState = data as HistoryFiltersViewModel.PageExitState;
                filterUser = pageExitState.StateChanged;
            }
            if (data is bool)
            {
                bool resultsChanged = (bool)data;
                shouldLoadDataInOnAppearing = resultsChanged;
            }
        }

        /// <summary>
        /// Clears AllUsers before the fetch, so the old list disappears while loading. The service
        /// call runs on Task.Run. On success the results replace AllUsers, followed by a 300 ms
        /// pause. A failed result shows the service's error message, and an exception is logged and
        /// replaced by a generic alert. The finally block resets Loading on every path.
        /// </summary>
        async Task LoadUsers()
        {
            try
            {
                LogMessage("Fetching users...");
                Loading = true;
                AllUsers.Clear();
                ServiceResult<IEnumerable<BelviLix.Domain.Models.Key>> outcome = await Task.Run(async () =>
                {
                    return await keySettingService.LoadListUser();
                });
                if (outcome.IsSuccess)
                {
                    IList<BindableUser> bindables = Map(outcome.Data);
                    AllUsers.ReplaceWith(bindables);
                    await Task.Delay(300);
                }
                else
                {
                    await DisplayAlert("Users", outcome.ErrorMessage.Message, "Ok");
                }
            }
            catch (Exception ex)
            {
                LogMessage("Error - " + ex.GetType().FullName + ", " + ex.Message + ", " + ex.StackTrace);
                await DisplayAlert("Users", "An error occurred while fetching users", "Ok");
            }
            finally
            {
                Loading = false;
            }
        }

        /// <summary>
        /// A null or empty input yields an empty list rather than null, so the caller can always
        /// pass the result to ReplaceWith.
        /// </summary>
        IList<BindableUser> Map(IEnumerable<BelviLix.Domain.Models.Key> domains)
        {
            if (domains != null && domains.Any())
            {
                return domains.Select(e => new BindableUser(e)).ToList();
            }
            return Enumerable.Empty<BindableUser>().ToList();
        }

        /// <summary>
        /// Filters are applied one after another, so a user must match all of them. The email match
        /// is a case-insensitive substring test, and a user's Role must be in RoleTypes. For
        /// example, with Email "ann" and roles {Admin}, "Ann@x" as Admin is kept, while "joanna@x"
        /// as Viewer is dropped by the role test. A null filter copies every user, and an empty
        /// AllUsers clears the result. The method contains no await, so it runs synchronously.
        /// </summary>
        async Task InternalFilterUsers()
        {
            try
            {
                IUserFilter filters = ProduceUserFilter;
                if (AllUsers != null && AllUsers.Count > 0)
                {
                    if (filters != null)
                    {
                        // This local hides the field of the same name. FilteredUsers is only
                        // written once all filters have been applied.
                        IList<BindableUser> _filteredUsers = AllUsers.ToList();
                        if (!string.IsNullOrWhiteSpace(filters.Email))
                        {
                            _filteredUsers = _filteredUsers.Where(e => e.Email.ToLower().Contains(filters.Email.ToLower())).ToList();
                        }
                        if (filters.RoleTypes != null && filters.RoleTypes.Any())
                        {
                            _filteredUsers = _filteredUsers.Where(e => filters.RoleTypes.Contains(e.Role)).ToList();
                        }
                        if (_filteredUsers.Any())
                        {
                            FilteredUsers.ReplaceWith(_filteredUsers);
                        }
                        else
                        {
                            FilteredUsers.Clear();
                        }
                    }
                    else
                    {
                        FilteredUsers.ReplaceWith(AllUsers);
                    }
                }
                else
                {
                    FilteredUsers.Clear();
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
        }

        /// <summary>
        /// Shows the loading state for at least 300 ms before filtering. It is async void, so
        /// callers continue without waiting.
        /// </summary>
        async void FilterUsers()
        {
            Loading = true;
            await Task.Delay(300);
            await InternalFilterUsers();
            Loading = false;
        }

        /// <summary>
        /// The filter view model receives BubblesViewModel as a DI parameter, so the filter page
        /// edits the same bubbles this page reads.
        /// </summary>
        async void OpenFilters(object sender, EventArgs e)
        {
            var vm = await TryCretaFilterViewModel();
            var page = PageResolver.Resolve(vm);
            await NavPage.PushProviderAsync(page);
        }

        /// <summary>
        /// On any exception it waits 50 ms and calls itself again, repeating until resolution
        /// succeeds.
        /// </summary>
        async Task<UserFilterViewModel> TryCretaFilterViewModel()
        {
            try
            {
                UserFilterViewModel vm;
                ResolveViewModel(out vm,
                        null, new Parameter[] { BubblesViewModel.ToDIParameter() });
                return vm;
            }
            catch (Exception)
            {
                await Task.Delay(50);
                return await TryCretaFilterViewModel();
            }
        }

        /// <summary>
        /// Empties every bubble, then refilters against the emptied criteria.
        /// </summary>
        void HandleClearFilters()
        {
            BubblesViewModel.Bubbles.Clear();
            FilterUsers();
        }

        void BubblesViewModel_OnAfterBubbleRemove(Bubble2<UserFilterType> removedBubble)
        {
            FilterUsers();
        }

        /// <summary>
        /// Refilters without awaiting, then closes any open row popup, because the row it pointed
        /// to may no longer be in the list.
        /// </summary>
        private void AllUsers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InternalFilterUsers();
            if (IsUserOptionsPopupVisible)
            {
                SetUserOptionsPopupOpenOnUsers(null);
            }
        }
        private void FiltredUsers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // HasData is raised here as well because the NumOfResults setter raises it only when
            // the count actually changes.
            NumOfResults = FilteredUsers?.Count ?? 0;
            RaisePropertyChanged("HasData");
        }

        /// <summary>
        /// Toggles the row whose UserId matches and closes all others. Passing null closes every
        /// row. For example, if row A is open, passing A closes all rows, while passing B opens B
        /// and closes A.
        /// </summary>
        public void SetUserOptionsPopupOpenOnUsers(BindableUser bindableUser)
        {
            if (AllUsers != null && AllUsers.Any())
            {
                foreach (var user in AllUsers)
                {
                    if (bindableUser != null && bindableUser.UserId == user.UserId)
                    {
                        user.IsPopupOpen = !user.IsPopupOpen;
                    }
                    else
                    {
                        user.IsPopupOpen = false;
                    }
                }
            }
            RaisePropertyChanged("IsUserOptionsPopupVisible");
        }
        /// <summary>
        /// Blocked while a delete is running. The confirmation page receives this view model so it
        /// can bind to these commands.
        /// </summary>
        private async void HandleOpenDeleteUserConfirmPopupPage()
        {
            if (Deleting) return;
            var deleteUserConfirmPopupPage = new DeleteUserConfirmationPopupPage(this);
            await NavPage.PushProviderModalAsync(deleteUserConfirmPopupPage);
        }
        private async void HandleDelete()
        {
            if (Deleting) return;
            await DeleteUser();
        }
        /// <summary>
        /// The target is the row whose popup is open, captured before all popups are closed. The
        /// modal is popped on the success, failure and exception paths alike. A missing selection
        /// or an empty list throws, which routes into the catch block's alert. Deleting is reset in
        /// finally.
        /// </summary>
        async Task DeleteUser()
        {
            try
            {
                Deleting = true;
                if (AllUsers != null && AllUsers.Any())
                {
                    BindableUser userWithOpenPopup = AllUsers.FirstOrDefault(c => c.IsPopupOpen);
                    SetUserOptionsPopupOpenOnUsers(null);
                    if (userWithOpenPopup != null)
                    {
                        // The delete runs off the UI thread, and the reference number is passed
                        // only when the response carries Data.
                        ServiceResult<KeyBaseResponse> response = await Task.Run(async () =>
                        {
                            return await keySettingService.DeleteKey(userWithOpenPopup.UserId);
                        });
                        if (response.IsSuccess)
                        {
                            await NavPage.PopProviderModalAsync();
                            await DisplaySuccessfullResultPopup("User removed", response.Data?.refnum);
                            // Reloading replaces AllUsers, which in turn refreshes FilteredUsers
                            // and the count.
                            await LoadUsers();
                        }
                        else
                        {
                            await NavPage.PopProviderModalAsync();
                            await DisplayErrorResultPopup("User removing failed", response.Data?.refnum);
                        }
                    }
                    else
                    {
                        throw new Exception("No one User is selected");
                    }
                }
                else
                {
                    throw new Exception("User don't exists");
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                await NavPage.PopProviderModalAsync();
                await DisplayAlert("Delete user", "An error occurred. Please contact customer support", "Done");
            }
            finally
            {
                Deleting = false;
            }
        }
        /// <summary>
        /// Ignored while a delete is running, so the modal that DeleteUser pops itself is not
        /// popped early.
        /// </summary>
        private async void HandleCloseDeleteUserConfirmPopup()
        {
            if (Deleting) return;
            await NavPage.PopProviderModalAsync();
        }

        /// <summary>
        /// Closes every row popup before navigating to a blank create form.
        /// </summary>
        private async void HandleOpenNewUser()
        {
            SetUserOptionsPopupOpenOnUsers(null);
            CreateUserViewModel vm = CreateUserViewModel.CreateUser();
            var page = PageResolver.Resolve(vm);
            await NavPage.PushProviderAsync(page);
        }

        /// <summary>
        /// Does nothing when no row has its popup open. The selected row is read before the popups
        /// are cleared.
        /// </summary>
        private async void HandleOpenEditUser()
        {
            if (AllUsers != null && AllUsers.Any())
            {
                BindableUser userWithOpenPopup = AllUsers.FirstOrDefault(e => e.IsPopupOpen);
                SetUserOptionsPopupOpenOnUsers(null);
                if (userWithOpenPopup != null)
                {
                    CreateUserViewModel vm = CreateUserViewModel.EditUser(userWithOpenPopup.UserId);
                    var page = PageResolver.Resolve(vm);
                    await NavPage.PushProviderAsync(page);
                }
            }
        }

        /// <summary>
        /// Routes to the same guarded close as the cancel command, so closing is blocked during
        /// deletion. The call is not awaited.
        /// </summary>
        override public async Task HandleClosePopup()
        {
            HandleCloseDeleteUserConfirmPopup();
        }
    }
}
