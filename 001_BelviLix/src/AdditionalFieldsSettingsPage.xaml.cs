/*
 * Lets the user switch six additional-field options on or off from this settings page. Each option
 * control's options button calls SetActivePropertyState with that control, which first asks the
 * view model whether turning the option off is restricted. If it is, a strong Hide confirmation is
 * shown, and confirming it switches the option off. Otherwise an action sheet offers Turn On and,
 * when allowed, Turn Off, and the chosen label sets IsActive on the control.
 */
using static BelviLix.Localization;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdditionalFieldsSettingsPage : BindableNavigablePage<AdditionalFieldsSettingsViewModel>
    {
        public AdditionalFieldsSettingsPage()
        {
            InitializeComponent();

            this.PurchaseOrderNumberButton.OptionsButtonClicked += (s, o) => SetActivePropertyState(ViewModel, PurchaseOrderNumberButton);
            this.CustomerIdButton.OptionsButtonClicked += (s, o) => SetActivePropertyState(ViewModel, CustomerIdButton);
            this.InvoiceNumberButton.OptionsButtonClicked += (s, o) => SetActivePropertyState(ViewModel, InvoiceNumberButton);
            this.ClerkIdButton.OptionsButtonClicked += (s, o) => SetActivePropertyState(ViewModel, ClerkIdButton);
            this.MagTechButtonSettings.OptionsButtonClicked += (s, o) => SetActivePropertyState(ViewModel, MagTechButtonSettings);
            this.CashDiscountButton.OptionsButtonClicked += (s, o) => SetActivePropertyState(ViewModel, CashDiscountButton);
        }

        /// <summary>
        /// Changes only IsActive on the control passed in; the view model is used for the
        /// restriction check and as the owner of the dialogs.
        /// </summary>
        private void SetActivePropertyState(AdditionalFieldsSettingsViewModel viewModel, BindableTogglableOption b)
        {
            // Maps the label returned by the action sheet back to a state by comparing it with the
            // localized button texts; Cancel or any other result matches neither and leaves the
            // option unchanged.
            void handleAction(string option)
            {
                if (option == Resources.TurnOnActionButton)
                {
                    b.IsActive = true;
                }
                else if (option == Resources.TurnOffActionButton)
                {
                    b.IsActive = false;
                }
            }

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
                        // The restriction is checked again when the sheet is built, and null is
                        // passed instead of the Turn Off label when it applies.
                        handleAction(await UserDialogsHelper.ActionSheetAsync(Resources.CaptionActions,
                                                                              Resources.CancelActionButton,
                                                                              null,
                                                                              Resources.TurnOnActionButton,
                                                                              viewModel.TurnOffPropertyRestricted(b) ?
                                                                                  null :
                                                                                  Resources.TurnOffActionButton));
                    },
                    true);
        }
    }
}
