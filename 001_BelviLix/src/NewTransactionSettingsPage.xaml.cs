/*
 * Hosts the new-transaction settings page and wires three option buttons to confirmation dialogs.
 * The order button shows a reset warning and, when confirmed, runs the view model's reset command.
 * The display and enable-button options go through SetActivePropertyState. It either offers a
 * forced Hide when the view model reports the option restricted, or asks the user to confirm
 * flipping the option between shown and hidden.
 */
using static BelviLix.Constants;
using static BelviLix.Localization;
using BelviLix.Xam.Common.Constants;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewTransactionSettingsPage : BindableNavigablePage<NewTransactionSettingsViewModel>
    {
        public NewTransactionSettingsPage()
        {
            InitializeComponent();

            OrderButton.OptionsButtonClicked += (s, o) =>
            {
                UserDialogsHelper.ShowActionSheet(
                    ViewModel,
                    async () =>
                    {
                        // The reset runs only on a positive answer; declining leaves the settings
                        // as they are.
                        if (await UserDialogsHelper.ConfirmAsync(ViewModel,
                                                                 Resources.MsgChangeOrderWithProductsWarning,
                                                                 Resources.ResetButton,
                                                                 Resources.CancelButton,
                                                                 Resources.YesText,
                                                                 Resources.NoText))

                        {
                            ViewModel.ResetNewTransactionSettingsCommand.Execute(null);
                        }
                    });
            };

            DisplayButton.OptionsButtonClicked += (s, o) =>
            {
                SetActivePropertyState(ViewModel, DisplayButton);
            };

            EnableButtonSettings.OptionsButtonClicked += (s, o) =>
            {
                SetActivePropertyState(ViewModel, EnableButtonSettings);
            };
        }

        private void SetActivePropertyState(NewTransactionSettingsViewModel viewModel, BindableTogglableOption b)
        {
            // Reads IsActive when the user confirms, so the flip is relative to the state at that
            // moment.
            void OnSetState() { b.IsActive = !b.IsActive; }

            // In the restricted case the only outcome offered is switching the option off, and the
            // method returns without showing the action sheet.
            if (viewModel.TurnOffPropertyRestricted(b))
            {
                UserDialogsHelper.ShowStrongConfirm(viewModel,
                                                    Resources.CaptionHide,
                                                    Resources.MsgFieldAutoChange,
                                                    Resources.YesText,
                                                    Resources.NoText,
                                                    null,
                                                    () => b.IsActive = false);

                return;
            }

            UserDialogsHelper.ShowActionSheet(
                    viewModel,
                    async () =>
                    {
                        // The prompt names the option and the action it will take: an active
                        // option is offered Hide, an inactive one Show; a null title becomes an
                        // empty string.
                        if (await UserDialogsHelper.ConfirmAsync(viewModel,
                                                                 string.Format(Resources.MsgVisibilityConfirmation,
                                                                               b.LocalizedTitle ?? string.Empty,
                                                                               b.IsActive ? Resources.Hide.ToLower() : Resources.Show.ToLower()),
                                                                 b.IsActive ? Resources.Hide : Resources.Show,
                                                                 Resources.CancelButton,
                                                                 Resources.YesText,
                                                                 Resources.NoText))
                        {
                            OnSetState();
                        }
                    });
        }
    }
}
