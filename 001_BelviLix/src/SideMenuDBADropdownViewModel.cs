/*
 * Wraps a DBADropdownViewModel for use in a popup and relays the popup's appear and disappear
 * calls to it. It listens for OnDbaChanged only while the popup is showing. A successful company
 * change closes the popup.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    public class SideMenuDBADropdownViewModel : PopupViewModel
    {
        public DBADropdownViewModel DropdownViewModel { get; }

        public SideMenuDBADropdownViewModel (DBADropdownViewModel _dbaDropdownViewModel)
        {
            DropdownViewModel = _dbaDropdownViewModel;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            DropdownViewModel.OnDbaChanged += DropdownViewModel_OnDbaChanged;
            DropdownViewModel.OnAppearing();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Unsubscribing here stops handlers from piling up if the same dropdown view model is
            // shown again.
            DropdownViewModel.OnDbaChanged -= DropdownViewModel_OnDbaChanged;
            DropdownViewModel.OnDisappearing();
        }

        private async void DropdownViewModel_OnDbaChanged () {
            await HandleClosePopup();
        }
    }
}
