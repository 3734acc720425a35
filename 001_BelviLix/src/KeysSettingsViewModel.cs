/*
 * Loads the merchant's API keys from IKeySettingService into a full list and shows a filtered,
 * sorted copy of it. Each key row carries its own options popup, and only one row's popup is open
 * at a time. Edit, duplicate and delete act on the key whose popup is open, closing it first. The
 * create, edit and duplicate pages are pushed through OpenKeyPage. When such a page pops back with
 * true, the list reloads on the next appearing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The merchant's API keys: the list with a search and sort by description and type, and from
    /// a key's options edit, duplicate or delete it; the options popup creates a new one.
    /// </summary>
    public class KeysSettingsViewModel : BaseViewModel
    {
        private readonly IKeySettingService keySettingService;
        /// <summary>
        /// The whole loaded list; FilteredKeys holds only what the searches and sorts leave of it.
        /// </summary>
        private List<BindableKey> allKeys = new List<BindableKey>();
        /// <summary>
        /// True for the first appearing, and set again when a key page pops back with true.
        /// </summary>
        private bool shouldLoadDataOnAppearing = true;
        private bool _loading;
        private bool _deleting;
        private bool _openingCreateKeyPage;
        private bool _isOptionsPopupOpen;
        private string _keyDescriptionSearch;
        private string _keyTypeSearch;
        private Action<float, float, object> _bindableItemClickedAction;

        public KeysSettingsViewModel(IKeySettingService keySettingService)
        {
            this.keySettingService = keySettingService;
            FilteredKeys = new ObservableCollectionFast<BindableKey>();
            // Starting as loading keeps CanOpenCreateKeyPage false until the first load ends.
            Loading = true;

            // ExistingKeyDescriptions is read only when OpenKeyPage runs the factory. Edit and
            // duplicate take the id of the key whose popup is open and close that popup as they
            // do.
            OpenCreateKeyPageCommand = new Command(async () => await OpenKeyPage(() => CreateKeyViewModel.CreateKey(keySettingService, ExistingKeyDescriptions)));
            OpenEditKeyCommand = new Command(async () => await OpenKeyPage(() => CreateKeyViewModel.EditKey(keySettingService, ExistingKeyDescriptions, TakeKeyWithOpenPopup().Id)));
            OpenDuplicateCommand = new Command(async () => await OpenKeyPage(() => CreateKeyViewModel.DuplicateKey(keySettingService, ExistingKeyDescriptions, TakeKeyWithOpenPopup().Id)));
            OpenDeleteKeyWarningPopupCommand = new Command(async () =>
            {
                // The warning opens only from an open key popup and not while a delete is running.
                if (Deleting || !IsKeyOptionsPopupVisible) return;
                await NavPage.PushProviderModalAsync(new DeleteKeyWarningMessagePopup(this));
            });
            DeleteKeyCommand = new Command(async () => await DeleteKeyAsync());
            CloseDeleteKeyWarningPopupCommand = new Command(async () =>
            {
                // The popup stays while deleting, because DeleteKeyAsync pops it itself when the
                // service answers.
                if (Deleting) return;
                await NavPage.PopProviderModalAsync();
            });
        }

        public override string LeftText => "Back";
        public override Color LeftTextColor => Colors.NavigationBackButtonTextColor;
        public override EventHandler LeftTextClick => Handle_CancelClick;
        public override string LeftIcon => Images.ArrowLeft;
        public override Color LeftIconColor => Colors.NavigationBackButtonImageTint;
        public override EventHandler LeftIconClick => Handle_CancelClick;
        public override string RightIcon => "more_20.png";
        public override EventHandler RightIconClick => async (sender, e) => await ToggleOptionsPopup();

        public ObservableCollectionFast<BindableKey> FilteredKeys { get; }

        public bool Loading
        {
            get => _loading;
            // CanOpenCreateKeyPage is computed from this value, so its change is raised by hand.
            set { SetProperty(ref _loading, value); RaisePropertyChanged(nameof(CanOpenCreateKeyPage)); }
        }

        public bool Deleting { get => _deleting; set => SetProperty(ref _deleting, value); }

        public bool OpeningCreateKeyPage
        {
            get => _openingCreateKeyPage;
            set { SetProperty(ref _openingCreateKeyPage, value); RaisePropertyChanged(nameof(CanOpenCreateKeyPage)); }
        }

        public bool CanOpenCreateKeyPage => !Loading && !OpeningCreateKeyPage;

        /// <summary>
        /// Example: 1 key gives "1 Result Found", and 0 or 3 keys give "0 Results Found" or "3
        /// Results Found"; the change is raised in FilterKeys after the collection is refilled.
        /// </summary>
        public string ResultsFound => $"{FilteredKeys.Count} Result{(FilteredKeys.Count != 1 ? "s" : "")} Found";

        /// <summary>
        /// Setting a search text does not refilter the list; FilterKeys has to be called.
        /// </summary>
        public string KeyDescriptionSearch { get => _keyDescriptionSearch; set => SetProperty(ref _keyDescriptionSearch, value); }

        public string KeyTypeSearch { get => _keyTypeSearch; set => SetProperty(ref _keyTypeSearch, value); }

        /// <summary>
        /// Plain properties with no change notification; they take effect on the next FilterKeys
        /// call.
        /// </summary>
        public SortType KeyDescriptionSortType { get; set; }

        public SortType KeyTypeSortType { get; set; }

        public bool IsOptionsPopupOpen { get => _isOptionsPopupOpen; set => SetProperty(ref _isOptionsPopupOpen, value); }

        public Func<Task> ShowOptionPopupDelegate { get; set; }

        public Func<Task> HideOptionPopupDelegate { get; set; }

        /// <summary>
        /// Set by the page: places a key's options popup at the tapped row.
        /// </summary>
        public Action<float, float, object> BindableItemClickedAction
        {
            get => _bindableItemClickedAction;
            set => SetProperty(ref _bindableItemClickedAction, value);
        }

        /// <summary>
        /// Computed from the rows, so SetKeyOptionsPopupOpenOnKeys raises its change.
        /// </summary>
        public bool IsKeyOptionsPopupVisible => allKeys.Any(e => e.IsPopupOpen);

        public Command OpenCreateKeyPageCommand { get; }
        public Command OpenEditKeyCommand { get; }
        public Command OpenDuplicateCommand { get; }
        public Command OpenDeleteKeyWarningPopupCommand { get; }
        public Command DeleteKeyCommand { get; }
        public Command CloseDeleteKeyWarningPopupCommand { get; }

        private List<string> ExistingKeyDescriptions => allKeys.Select(e => e.Description).ToList();

        public override async void OnAppearing()
        {
            base.OnAppearing();
            // Coming back from a pushed key page lands here, which ends the OpeningCreateKeyPage
            // state that OpenKeyPage left set.
            OpeningCreateKeyPage = false;
            // After the first appearing, the keys reload only when a key page reported a change.
            if (!shouldLoadDataOnAppearing) return;
            shouldLoadDataOnAppearing = false;
            await LoadKeys();
        }

        /// <summary>
        /// The key pages pop back with true when a key was created or changed.
        /// </summary>
        public override void OnWillBecomeVisibleAfterPop(object data)
        {
            // Any other data, including false, leaves the list as it is.
            if (data is bool changed && changed)
                shouldLoadDataOnAppearing = true;
        }

        private async Task LoadKeys()
        {
            try
            {
                Loading = true;
                // The rows are replaced below, so any open popup is closed first and no key is
                // left selected.
                SetKeyOptionsPopupOpenOnKeys(null);
                // The service call runs on a pool thread, away from the UI thread.
                var outcome = await Task.Run(() => keySettingService.LoadListKeys());
                if (outcome.IsSuccess)
                {
                    // Null data gives an empty list.
                    allKeys = (outcome.Data ?? Enumerable.Empty<Key>()).Select(e => new BindableKey(e)).ToList();
                    FilterKeys();
                }
                else
                {
                    // On failure allKeys and FilteredKeys keep their previous contents.
                    await DisplayAlert("Keys", outcome.ErrorMessage?.Message, "Ok");
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                await DisplayAlert("Keys", "An error occurred while fetching keys", "Ok");
            }
            finally
            {
                // Loading clears on success, on failure and after an exception.
                Loading = false;
            }
        }

        /// <summary>
        /// Keeps the keys whose description and type contain the search texts, ignoring case,
        /// sorted by the column that has a sort.
        /// </summary>
        public void FilterKeys()
        {
            // A blank or whitespace-only search matches every key. Otherwise the trimmed text must
            // occur anywhere, ignoring case: "pos" matches "POS key". A null description counts as
            // empty.
            IEnumerable<BindableKey> keys = allKeys
                .Where(e => string.IsNullOrWhiteSpace(KeyDescriptionSearch) || (e.Description ?? string.Empty).IndexOf(KeyDescriptionSearch.Trim(), StringComparison.OrdinalIgnoreCase) > -1)
                .Where(e => string.IsNullOrWhiteSpace(KeyTypeSearch) || e.Type.IndexOf(KeyTypeSearch.Trim(), StringComparison.OrdinalIgnoreCase) > -1);

            // Only one sort applies: the description sort wins whenever it is set, and the type
            // sort is used only when it is not.
            if (KeyDescriptionSortType == SortType.Ascending) keys = keys.OrderBy(e => e.Description);
            else if (KeyDescriptionSortType == SortType.Descending) keys = keys.OrderByDescending(e => e.Description);
            else if (KeyTypeSortType == SortType.Ascending) keys = keys.OrderBy(e => e.Type);
            else if (KeyTypeSortType == SortType.Descending) keys = keys.OrderByDescending(e => e.Type);

            // The query is deferred, so the ToList inside this callback reads allKeys and the
            // search texts as they are when the callback runs on the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                FilteredKeys.Clear();
                FilteredKeys.AddRange(keys.ToList());
                RaisePropertyChanged(nameof(ResultsFound));
            });
        }

        /// <summary>
        /// Opens the options of the key, or closes them when they are open; null closes all.
        /// </summary>
        public void SetKeyOptionsPopupOpenOnKeys(BindableKey bindableKey)
        {
            // Example: tapping closed key A opens A and closes all others; tapping A again closes
            // all; null closes all.
            foreach (var key in allKeys)
                key.IsPopupOpen = bindableKey != null && key.Id == bindableKey.Id && !key.IsPopupOpen;
            RaisePropertyChanged(nameof(IsKeyOptionsPopupVisible));
        }

        private BindableKey TakeKeyWithOpenPopup()
        {
            // The key is read before the popups are closed, because afterwards none is open; null
            // when no key popup was open.
            var key = allKeys.FirstOrDefault(e => e.IsPopupOpen);
            SetKeyOptionsPopupOpenOnKeys(null);
            return key;
        }

        private async Task ToggleOptionsPopup()
        {
            // IsOptionsPopupOpen is only ever set to true here; hiding leaves clearing it to the
            // hide delegate.
            if (IsOptionsPopupOpen)
            {
                // An unset delegate is awaited as a completed task, so nothing throws.
                await (HideOptionPopupDelegate?.Invoke() ?? Task.CompletedTask);
            }
            else
            {
                IsOptionsPopupOpen = true;
                await (ShowOptionPopupDelegate?.Invoke() ?? Task.CompletedTask);
            }
        }

        private async Task OpenKeyPage(Func<CreateKeyViewModel> createViewModel)
        {
            // Nothing opens while keys load or while another page is already being opened.
            if (!CanOpenCreateKeyPage) return;
            // The page opens only from the options popup or from a key's popup.
            if (!IsOptionsPopupOpen && !IsKeyOptionsPopupVisible) return;
            try
            {
                // OpeningCreateKeyPage stays true after a successful push and clears in
                // OnAppearing; only an exception clears it here.
                OpeningCreateKeyPage = true;
                await (HideOptionPopupDelegate?.Invoke() ?? Task.CompletedTask);
                // The view model is built inside the try, so an exception thrown by the factory is
                // logged like one thrown by the push.
                var page = PageResolver.Resolve(createViewModel());
                await NavPage.PushProviderAsync(page);
            }
            catch (Exception ex)
            {
                LogError(ex);
                OpeningCreateKeyPage = false;
            }
        }

        private async Task DeleteKeyAsync()
        {
            // A second tap while a delete runs is ignored.
            if (Deleting) return;
            try
            {
                Deleting = true;
                // The key's popup is closed as the key is taken; with no key selected the catch
                // below closes the warning and shows the generic alert.
                var key = TakeKeyWithOpenPopup() ?? throw new InvalidOperationException("No key is selected");
                var response = await Task.Run(() => keySettingService.DeleteKey(key.Id));
                // The warning popup closes once the service answers, before the result popup
                // shows.
                await NavPage.PopProviderModalAsync();
                if (response.IsSuccess)
                {
                    // On success the list reloads from the service, not by removing the row
                    // locally.
                    await DisplaySuccessfullResultPopup("Key removed", response.Data?.refnum);
                    await LoadKeys();
                }
                else
                {
                    // The message is taken from the first present of the service's error message,
                    // the outcome's error message and the fixed text.
                    await DisplayErrorResultPopup(response.Data?.errormessage ?? response.ErrorMessage?.Message ?? "Key removing failed", response.Data?.refnum);
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                // The warning popup is closed on an exception as well.
                await NavPage.PopProviderModalAsync();
                await DisplayAlert("Delete key", "An error occurred. Please contact customer support", "Done");
            }
            finally
            {
                // Deleting clears on every path, which lets the warning be closed and a new delete
                // be started again.
                Deleting = false;
            }
        }
    }

    /// <summary>
    /// A key of the list: its description, its type and whether its options are open.
    /// </summary>
    public class BindableKey : BaseViewModel
    {
        private bool _isPopupOpen;

        /// <summary>
        /// The id, description and localized type are copied once, so a reload builds new rows
        /// instead of updating these.
        /// </summary>
        public BindableKey(Key key)
        {
            Id = key.Id;
            Description = key.KeyDescription;
            Type = key.KeyType.Localization();
        }

        public string Id { get; }

        public string Description { get; }

        public string Type { get; }

        /// <summary>
        /// Raising the change lets the row show or hide its own options popup.
        /// </summary>
        public bool IsPopupOpen { get => _isPopupOpen; set => SetProperty(ref _isPopupOpen, value); }
    }
}
