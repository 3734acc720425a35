/*
 * Code-behind for a keys settings page that lets the view model show and hide an options popup and
 * place a per-key options popup beside the tapped item. OnAppearing wires sort-control, scroll and
 * item-tap handlers and builds the throttled search subscriptions. OnDisappearing tears the same
 * handlers and subscriptions down, so the two must stay paired. Sort changes and search typing
 * both end in ViewModel.FilterKeys, with at most one column sort active at a time.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KeysSettingsPage : BindableNavigablePage<KeysSettingsViewModel>
    {
        /// <summary>
        /// Throttled TextChanged stream from the description search entry, created in SetupSearch
        /// and released in OnDisappearing.
        /// </summary>
        private IObservable<System.Reactive.EventPattern<object>>? keyDescriptionSearchObservable;
        private IDisposable? keyDescriptionSearchSubscription;

        private IObservable<System.Reactive.EventPattern<object>>? keyTypeSearchObservable;
        private IDisposable? keyTypeSearchSubscription;

        /// <summary>
        /// Quiet period in milliseconds that search typing must reach before filtering runs.
        /// </summary>
        private double millisecondsThrottleTime = 350;

        /// <summary>
        /// Set while a fade runs, so a second show or close request during it is ignored.
        /// </summary>
        private bool animating;
        private uint animationDuration = 120;

        public KeysSettingsPage(KeysSettingsViewModel vm) : base(vm)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Item taps reach TapGestureRecognizer_Tapped only while the page is shown, because
            // OnDisappearing clears this action.
            ViewModel.BindableItemClickedAction = TapGestureRecognizer_Tapped;

            keyDesriptionSearchSortControl.SortTypeChanged += KeyDesriptionSearchSortControl_SortTypeChanged;
            keyTypeSearchSortControl.SortTypeChanged += KeyTypeSearchSortControl_SortTypeChanged;
            
            keysListView.Scrolled += KeysListView_Scrolled;

            // Builds new subscriptions on every appearance, which stays balanced only because
            // OnDisappearing disposes the previous ones.
            SetupSearch(); 
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            ViewModel.BindableItemClickedAction = null!;
 
            keyDesriptionSearchSortControl.SortTypeChanged -= KeyDesriptionSearchSortControl_SortTypeChanged;
            keyTypeSearchSortControl.SortTypeChanged -= KeyTypeSearchSortControl_SortTypeChanged;
            
            keysListView.Scrolled -= KeysListView_Scrolled;

            // Disposing stops throttled callbacks from calling FilterKeys after the page is
            // hidden.
            keyDescriptionSearchSubscription?.Dispose();
            keyDescriptionSearchSubscription = null!;
            keyDescriptionSearchObservable = null!;

            keyTypeSearchSubscription?.Dispose();
            keyTypeSearchSubscription = null!;
            keyTypeSearchObservable = null!;
        }

        protected override void SubscribeToViewModel()
        {
            ViewModel.ShowOptionPopupDelegate = ViewModel_ShowOptionsPopup;
            ViewModel.HideOptionPopupDelegate = ViewModel_CloseOptionsPopup;
        }

        protected override void UnsubscribeFromViewModel()
        {
            ViewModel.ShowOptionPopupDelegate = null!;
            ViewModel.HideOptionPopupDelegate = null!;
        }
  
        /// <summary>
        /// Keeps a single column sort: the type column is reset in both the control and the view
        /// model before filtering with the description sort.
        /// </summary>
        private void KeyDesriptionSearchSortControl_SortTypeChanged(object sender, EventArgs e)
        {
            keyTypeSearchSortControl.ResetSort();

            ViewModel.KeyTypeSortType = SortType.NoSort;
            ViewModel.KeyDescriptionSortType = keyDesriptionSearchSortControl.SortType;
            ViewModel.FilterKeys();
        }

        private void KeyTypeSearchSortControl_SortTypeChanged(object sender, EventArgs e)
        {
            keyDesriptionSearchSortControl.ResetSort();

            ViewModel.KeyDescriptionSortType = SortType.NoSort;
            ViewModel.KeyTypeSortType = keyTypeSearchSortControl.SortType;
            ViewModel.FilterKeys();
        }
 
        public async Task ViewModel_CloseOptionsPopup()
        {
            // Returns early if the popup is already faded out or a fade is still running.
            if (optionsPopup.Opacity == 0)
                return;

            if (animating)
                return;

            animating = true;
            optionsPopup.Opacity = 1;
            await optionsPopup.FadeTo(0, animationDuration);
            optionsPopup.IsVisible = false;
            animating = false;
            // The open flag is cleared only after the fade finishes and the popup is hidden.
            ViewModel.IsOptionsPopupOpen = false;
        }

        public async Task ViewModel_ShowOptionsPopup()
        {
            if (optionsPopup.Opacity == 1)
                return;

            if (animating)
                return;

            animating = true;
            // Opacity is zeroed before the popup becomes visible, so it fades in rather than
            // appearing at full opacity.
            optionsPopup.Opacity = 0;
            optionsPopup.IsVisible = true;
            await optionsPopup.FadeTo(1, animationDuration);
            animating = false;
        }
 
        private void TapGestureRecognizer_Tapped(float x, float y, object bindableItem)
        {
            if (bindableItem is View view && view.BindingContext is BindableKey bindableKey)
            {
                // Positions the popup relative to the tapped item. For example, with x = 100, item
                // width 80 and popup WidthRequest 200, tapX = 100 + 120 − 200 = 20, and the small
                // frame's right margin is 40.
                var tapX = x + (1.5 * view.Width) - keyOptionsPopup.WidthRequest;
                keyOptionPopupSmallframe.Margin = new Thickness(0, 0, view.Width / 2, 0);
                // Offsetting by the item height places the popup just below the tapped item.
                var tapY = y + view.Height;

                keyOptionsPopup.TranslationX = tapX;
                keyOptionsPopup.TranslationY = tapY;

                ViewModel.SetKeyOptionsPopupOpenOnKeys(bindableKey);
            }
        }

        private void SetupSearch()
        {
            // Throttle emits only the last TextChanged after 350 ms with no further typing. Typing
            // "abc" quickly therefore triggers a single FilterKeys call.
            keyDescriptionSearchObservable = Observable.Throttle(
                Observable.FromEventPattern(keyDesriptionSearchSortControl.GetSearchEntry(), "TextChanged"),
                TimeSpan.FromMilliseconds(millisecondsThrottleTime));

            keyDescriptionSearchSubscription = keyDescriptionSearchObservable
                .Subscribe(searchInput =>
                {
                    // The entry's text is not passed along, and FilterKeys runs only when the
                    // event args are TextChangedEventArgs.
                    if (searchInput.EventArgs is TextChangedEventArgs e)
                    {
                        ViewModel.FilterKeys();
                    }

                });

            keyTypeSearchObservable = Observable.Throttle(
                Observable.FromEventPattern(keyTypeSearchSortControl.GetSearchEntry(), "TextChanged"),
                TimeSpan.FromMilliseconds(millisecondsThrottleTime));

            keyTypeSearchSubscription = keyTypeSearchObservable
                .Subscribe(searchInput =>
                {
                    if (searchInput.EventArgs is TextChangedEventArgs e)
                    {
                        ViewModel.FilterKeys();
                    }

                });
        }
 
        private void KeysListView_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            // Any scroll closes an open key options popup by passing null, since its position was
            // fixed relative to the item before the scroll.
            if (ViewModel.IsKeyOptionsPopupVisible)
            {
                ViewModel.SetKeyOptionsPopupOpenOnKeys(null);
            }
        }
    }
}
