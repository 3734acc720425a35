/*
 * Edits a customer's general information by wrapping the parent view model's customer in a
 * BindableCustomerDetails and saving it through the customer service. Save is available only while
 * every validation state is true. An edit to the wrapper raises "Customer", the handler calls
 * ChangeCanExecute, and CanExecuteChanged then copies CanExecute into SaveEnabled for binding.
 * After a successful save, the parent reloads its customer and shows a success popup. OnAppearing
 * rebuilds the wrapper when the parent sets its reload flag.
 */
using BelviLix.Domain;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public class GeneralInformationViewModel : BaseViewModel
    {
        private readonly ICustomerService customerService;
        private readonly CustomerDetailsViewModel customerDetailsViewModel;
        private BindableCustomerDetails _customer = null;
        private bool _saveEnabled = false;
        private bool _saving = false;

        public GeneralInformationViewModel(ICustomerService customerService, CustomerDetailsViewModel customerDetailsViewModel)
        {
            this.customerService = customerService;
            this.customerDetailsViewModel = customerDetailsViewModel;


            // The wrapper is built before SaveCommand and the PropertyChanged handler exist, so
            // setting Customer here cannot reach ChangeCanExecute on a null command.
            GenerateBindableCustomer();


            SaveCommand = new Command(async () => await SaveAsync(), () => CanExecuteSave());
            SaveCommand.CanExecuteChanged += SaveCommand_ExecuteChanged;

            this.PropertyChanged += GeneralInformationViewModel_PropertyChanged;

            // Now that both handlers are subscribed, this raise runs ChangeCanExecute once, which
            // sets the initial SaveEnabled value.
            RaisePropertyChanged("Customer");
        }
        public BindableCustomerDetails Customer
        {
            get
            {
                return _customer;
            }
            set
            {
                SetProperty(ref _customer, value);
            }
        }
        public bool SaveEnabled
        {
            get
            {
                return _saveEnabled;
            }
            set
            {
                SetProperty(ref _saveEnabled, value);
            }
        }
        public bool Saving
        {
            get
            {
                return _saving;
            }

            set
            {
                SetProperty(ref _saving, value);
            }
        }
        public Command SaveCommand { get; }
        public override void OnAppearing()
        {
            base.OnAppearing();
            // Comparing with true treats a missing parent as false. The flag is cleared before
            // rebuilding, so one request causes exactly one rebuild.
            if (customerDetailsViewModel?.ShouldLoadDataOnGeneralInformationViewModel == true)
            {
                customerDetailsViewModel.ShouldLoadDataOnGeneralInformationViewModel = false;
                GenerateBindableCustomer();
            }
        }
        private void SaveCommand_ExecuteChanged(object sender, EventArgs e)
        {
            // Mirrors the command's state into a bindable property so the view can enable or
            // disable its save control.
            SaveEnabled = SaveCommand.CanExecute(null);
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (SaveCommand != null)
                SaveCommand.CanExecuteChanged -= SaveCommand_ExecuteChanged;
        }
        /// <summary>
        /// Returns false as soon as one validation state is false. A null collection, or one whose
        /// entries are all true, allows saving.
        /// </summary>
        private bool CanExecuteSave()
        {
            var validationStates = Customer.ValidationStates;
            if (validationStates != null)
            {
                foreach (var state in validationStates)
                {
                    if (!state.Value)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        private async Task SaveAsync()
        {
            Saving = true;
            CloseKeyboard();

            try
            {
                // The service call runs on a thread-pool thread, so the UI thread is not blocked
                // while the update is in progress.
                ServiceResult outcome = await Task.Run(async () => await customerService.UpdateCustomerAsync(Customer.GetCustomerFromProperties()));
                if (outcome.IsSuccess)
                {
                    // The parent reloads before the popup appears, so its data already reflects
                    // the update when the success message shows.
                    await customerDetailsViewModel?.LoadCustomer();
                    await customerDetailsViewModel.DisplaySuccessfullResultPopup($"Customer with ID {Customer.CustomerId} is successfully updated!");
                }
                else
                {
                    LogMessage(outcome.ErrorMessage?.Message);
                    // Falls back to a generic message when the service returns no error text or an
                    // empty one.
                    string errorMessage = !string.IsNullOrEmpty(outcome.ErrorMessage?.Message) ? outcome.ErrorMessage.Message : "An error occurred. Please contact customer support";
                    await DisplayError(errorMessage, "Ok");
                }
            }
            catch (Exception exception)
            {
                LogError(exception);
                await DisplayError("Failed customer update", "Ok");
            }
            finally
            {
                // Clears the busy flag on success, on a reported failure and on an exception
                // alike.
                Saving = false;
            }
        }
        /// <summary>
        /// Passed to each wrapper as a delegate, so edits inside the wrapper raise "Customer" and
        /// recheck save availability.
        /// </summary>
        private void RasieCustomerPropertyChanged()
        {
            RaisePropertyChanged("Customer");
        }
        private void GeneralInformationViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Customer":
                    {
                        SaveCommand.ChangeCanExecute();
                        break;
                    }
            }
        }

        public void GenerateBindableCustomer()
        {
            // Each call replaces the wrapper with a new one built from the parent's current
            // customer, which is null when there is no parent.
            Customer = new BindableCustomerDetails(customerDetailsViewModel?.Customer,
                                                    new BindableCustomerDetails.RaiseCustomerPropertyChangedDelegate(RasieCustomerPropertyChanged));
        }
    }
}
