/*
 * Displays a searchable, sortable list of online keys whose data comes from KeysSettingsViewModel.
 * Two sort/filter controls, a throttled text search and scrolling all write query settings to the
 * view model and then ask it to fetch the list again. A popup opened for a key turns the chosen
 * option into one view model action on that key, closing the popup first. The view model is
 * initialized each time the page appears.
 */
using BelviLix.ViewModels;
using BelviLix.Xam.Common;
using BelviLix.Xam.Domain.Interfaces;
using BelviLix.Xam.Domain.Models;
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KeysSettingsPage : BindableNavigablePage<KeysSettingsViewModel>
    {
        public KeysSettingsPage()
        {
            InitializeComponent();

            // Both controls are seeded from the view model's current values before their change
            // handlers are attached, so these assignments are not handled by this page.
            KeyDesriptionSearchSortControl.SortType = ViewModel.KeyDescriptionSortType;
            KeyDesriptionSearchSortControl.SortTypeChanged += KeyDesriptionSearchSortControl_SortTypeChanged;

            KeyTypeSearchSortControl.SortType = ViewModel.KeyTypeFilter;
            KeyTypeSearchSortControl.SortTypeChanged += KeyTypeSearchSortControl_SortTypeChanged;

            SetupSearch();
        }

        protected override async void OnAppearing()
        {
            await ViewModel.InitializeAsync();
        }

        /// <summary>
        /// This and the two hooks below are overridden with empty bodies and no base call, so any
        /// base-page behavior for them does not run on this page.
        /// </summary>
        protected override void OnDisappearing()
        {
        }

        protected override void SubscribeToViewModel()
        {
        }

        protected override void UnsubscribeFromViewModel()
        {
        }

        private async void KeyDesriptionSearchSortControl_SortTypeChanged(object sender, EventArgs e)
        {
            // The control's SortType is cast to the SortType enum here; the key type control's
            // value is cast to KeyTypes and stored as a filter instead.
            ViewModel.KeyDescriptionSortType = (SortType)((SearchSortControl)sender).SortType;
            await ViewModel.ReFetchDataForListAsync();
        }

        private async void KeyTypeSearchSortControl_SortTypeChanged(object sender, EventArgs e)
        {
            ViewModel.KeyTypeFilter = (KeyTypes)((SearchSortControl)sender).SortType;
            await ViewModel.ReFetchDataForListAsync();
        }

        private void ShowPopup(View clickedView, object item)
        {
            var keyOptionsPopup = new KeyOptionsPopupMessage();

            // The popup is removed, and the removal awaited, before the chosen option runs;
            // options outside the listed cases do nothing.
            keyOptionsPopup.OptionChosen += async (s, option) =>
            {
                await MopupService.Instance.RemovePageAsync(keyOptionsPopup);
                var key = (Xam.Domain.Models.OnlineKey)item;

                switch (option)
                {
                    // Each pair of opposite options maps to one toggle method on the view model,
                    // which receives only the key and not which of the two was chosen.
                    case OnlineKeyOptions.LockConnectionToDevice:
                    case OnlineKeyOptions.AllowConnectionFromAnyDevice:
                        await ViewModel.ToggleDeviceLockingAsync(key);
                        break;
                    case OnlineKeyOptions.Clone:
                        await ViewModel.CloneKeyAsync(key);
                        break;
                    case OnlineKeyOptions.Edit:
                        await ViewModel.EditKeyAsync(key);
                        break;
                    case OnlineKeyOptions.ShowDetails:
                        await ViewModel.ShowKeyDetailsAsync(key);
                        break;
                    case OnlineKeyOptions.Delete:
                        await ViewModel.DeleteKeyAsync(key);
                        break;
                    case OnlineKeyOptions.Restore:
                        await ViewModel.RestoreKeyAsync(key);
                        break;
                    case OnlineKeyOptions.DeactivateKey:
                        case OnlineKeyOptions.ActivateKey:
                        await ViewModel.ToggleStateAsync(key);
                        break;
                }
            };

            // The popup is pushed without awaiting, then positioned next to the view that was
            // tapped.
            MopupService.Instance.PushAsync(keyOptionsPopup);

            keyOptionsPopup.SetPosition(clickedView);
        }

        private void SetupSearch()
        {
            // Text of at least SearchCharLimit characters is throttled: a value passes only after
            // 500 ms with no newer one, then is marshaled to the main thread, lowercased and used
            // as the filter. For example, with a limit of 3, typing "Abcd" quickly yields one
            // search for "abcd".
            Ids.Where(ep => ep.EventArgs.ToString().Length >= Constants.Ui.SearchCharLimit)
                .Throttle(TimeSpan.FromMilliseconds(500),
                          TaskPoolScheduler.Default)
                .Subscribe(searchInput =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // "Back" on to the UI Thread to update your UI
                        ViewModel.SearchFilter = searchInput.EventArgs.ToString().ToLower();
                        await ViewModel.ReFetchDataForListAsync();
                    });

                });

            // Shorter text clears the filter after the same 500 ms quiet period, so deleting back
            // below the limit refetches the list with no filter.
            IdsBackOut.Where(ep => ep.EventArgs.ToString().Length < Constants.Ui.SearchCharLimit)
            .Throttle(TimeSpan.FromMilliseconds(500),
                      TaskPoolScheduler.Default)
            .Subscribe(searchInput =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // "Back" on to the UI Thread to update your UI
                    ViewModel.SearchFilter = string.Empty;
                    await ViewModel.ReFetchDataForListAsync();
                });

            });
        }

        /// <summary>
        /// Every scroll event asks the view model for list data; the returned task is not awaited.
        /// </summary>
        private void KeysListView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            ViewModel.FetchDataForListAsync();
        }
    }
}
