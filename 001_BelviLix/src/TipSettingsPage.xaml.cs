/*
 * Edits tip settings and keeps a cancel control reachable while the keyboard is up. The display
 * button asks the user to confirm showing or hiding the tip package components and then flips the
 * view model's IsActive. On iOS, focusing an option entry moves the shared CancelViewPlaceHolder
 * into row 1 of that entry's grid, and unfocusing moves it to row 2. On other platforms,
 * unfocusing resizes the placeholder, and OnKeyboardEvent shows a bottom frame while the keyboard
 * is open.
 */
using static BelviLix.Constants;
using static BelviLix.Localization;
using BelviLix.Xam.Common.Constants;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TipSettingsPage : BindableNavigablePage<TipSettingsViewModel>, IKeyboardHandler
    {
        public TipSettingsPage()
        {
            InitializeComponent();

            DisplayButton.OptionsButtonClicked += (s, o) =>
            {
                UserDialogsHelper.ShowActionSheet(ViewModel, async () => 
                {
                    // The verb in the prompt follows the current state: Hide when active, Show
                    // when not.
                    if (await UserDialogsHelper.ConfirmAsync(ViewModel, 
                                                             string.Format(Resources.MsgVisibilityConfirmation, Resources.CaptionTipPackageComponents, ViewModel.IsActive ? Resources.Hide.ToLower() : Resources.Show.ToLower()), 
                                                             ViewModel.IsActive ? Resources.Hide : Resources.Show, 
                                                             Resources.CancelButton, 
                                                             Resources.YesText,
                                                             Resources.NoText))
                        {
                            ViewModel.IsActive = !ViewModel.IsActive;
                        }
                });
            };
        }

        /// <summary>
        /// The placeholder is taken out of whatever layout holds it, since it can sit in only one
        /// of the grids, then placed at column 0, row 1.
        /// </summary>
        private void Option2Entry_EntryFocused(object sender, FocusEventArgs e)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                (CancelViewPlaceHolder.Parent as Layout<View>).Children.Remove(CancelViewPlaceHolder);
                OptionGrid.Children.Add(CancelViewPlaceHolder, 0, 1);
            }
        }

        /// <summary>
        /// On iOS the placeholder returns to column 0, row 2 of the same grid; elsewhere its height
        /// request is copied from CancelViewContent.
        /// </summary>
        private void Option2Entry_EntryUnfocused(object sender, FocusEventArgs e)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                OptionGrid.Children.Remove(CancelViewPlaceHolder);
                OptionGrid.Children.Add(CancelViewPlaceHolder, 0, 2);
            }
            else
            {
                CancelViewPlaceHolder.HeightRequest = CancelViewContent.HeightRequest;
            }

            // Focus moves to the descriptor label after every unfocus, on all platforms.
            DescriptorLabel.Focus();
        }

        /// <summary>
        /// Option3 and Option4 both use OptionPercentGrid, so the placeholder goes to the same cell
        /// whichever of them is focused.
        /// </summary>
        private void Option3Entry_EntryFocused(object sender, FocusEventArgs e)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                (CancelViewPlaceHolder.Parent as Layout<View>).Children.Remove(CancelViewPlaceHolder);
                OptionPercentGrid.Children.Add(CancelViewPlaceHolder, 0, 1);
            }
        }

        private void Option3Entry_EntryUnfocused(object sender, FocusEventArgs e)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                OptionPercentGrid.Children.Remove(CancelViewPlaceHolder);
                OptionPercentGrid.Children.Add(CancelViewPlaceHolder, 0, 2);
            }
            else
            {
                CancelViewPlaceHolder.HeightRequest = CancelViewContent.HeightRequest;
            }

            DescriptorLabel.Focus();
        }

        private void Option4Entry_EntryFocused(object sender, FocusEventArgs e)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                (CancelViewPlaceHolder.Parent as Layout<View>).Children.Remove(CancelViewPlaceHolder);
                OptionPercentGrid.Children.Add(CancelViewPlaceHolder, 0, 1);
            }
        }

        private void Option4Entry_EntryUnfocused(object sender, FocusEventArgs e)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                OptionPercentGrid.Children.Remove(CancelViewPlaceHolder);
                OptionPercentGrid.Children.Add(CancelViewPlaceHolder, 0, 2);
            }
            else
            {
                CancelViewPlaceHolder.HeightRequest = CancelViewContent.HeightRequest;
            }

            DescriptorLabel.Focus();
        }

        /// <summary>
        /// Called with the keyboard state; the bottom cancel frame shows only when the keyboard is
        /// open on a platform other than iOS, where the placeholder moves within the grids instead.
        /// </summary>
        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            BottomCancelEditingFrame.IsVisible = keyboardOpen && !(DeviceInfo.Platform == DevicePlatform.iOS);
        }
    }
}
