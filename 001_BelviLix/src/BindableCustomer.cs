/*
 * Wraps one Customer as a row view model for the customers list, or stands in as the trailing
 * "load more" placeholder row; the two static factories choose which. The constructor copies
 * display values from the domain model once, so a row does not follow later changes to that model.
 * Row actions are routed back to the owning list through the delegates passed in: toggling options
 * asks the list to refresh the row, and the new-transaction, delete and open commands hand the
 * Customer to the list's handlers. BindableCustomerSelector picks a row template by reading
 * IsLoadMore.
 */
using System;
using System.Linq;
using BelviLix.Data;
using BelviLix.Domain;
using Xamarin.Forms;
using BelviLix.Domain.Models;

namespace BelviLix
{

    public class BindableCustomer : BaseViewModel
    {
        bool _isLoading;
        Command _openOptionsCommand;
        Command _newTransactionCommand;
        Command _deleteCustomerCommand;
        Command _openCustomerGeneralInformationCommand;
        Command _openCustomerRecurringScheduleCommand;
        bool _optionsOpen;
        

        /// <summary>
        /// Builds a data row. The delegates are stored and invoked later by the commands, so the
        /// caller decides what happens on refresh, new transaction, delete and open.
        /// </summary>
        public static BindableCustomer AsItem(
            Customer domainModel,
            RefreshDelegate<BindableCustomer> refreshDelegate,
            NewDelegate<Customer> newDelegate,
            DeleteDelgate<Customer> deleteDelgate,
            OpenDelegate<Customer, CustomerDetailsSections> openDelegate)
        {
            return new BindableCustomer(domainModel, isLoadMore:false, refreshDelegate, newDelegate, deleteDelgate, openDelegate);
        }

        /// <summary>
        /// Builds the placeholder row, which has no Customer and no delegates; it starts with
        /// IsLoading set to true.
        /// </summary>
        public static BindableCustomer AsLoadMore()
        {
            return new BindableCustomer(null, isLoadMore: true, null, null, null, null);
        }

        Customer Domain { get; }

        RefreshDelegate<BindableCustomer> RefreshDelegate { get; }

        NewDelegate<Customer> NewDelegate { get; }

        DeleteDelgate<Customer> deleteDelgate { get; }

        OpenDelegate<Customer, CustomerDetailsSections> openDelegate { get; }

        BindableCustomer(Customer domainModel,
            bool isLoadMore,
            RefreshDelegate<BindableCustomer> refreshDelegate,
            NewDelegate<Customer> newDelegate,
            DeleteDelgate<Customer> deleteDelgate,
            OpenDelegate<Customer, CustomerDetailsSections> openDelegate)
        {
            RefreshDelegate = refreshDelegate;
            IsLoadMore = isLoadMore;
            NewDelegate = newDelegate;
            this.deleteDelgate = deleteDelgate;
            this.openDelegate = openDelegate;

            Guard.ThrowInNonRelease<ArgumentException>((IsLoadMore && domainModel != null) || (!IsLoadMore && domainModel == null), $"This view model can not be a 'load more' and a data item at the same time and vice versa");

            // Only data rows fill the display properties. On the placeholder they keep their
            // defaults: null strings and default colors and padding.
            if (IsLoadMore)
            {
                IsLoading = true; 
            }
            else 
            {
                Domain = domainModel;
                Email = Domain.Email;
                CustomerId = Domain.CustomerId;
                Company = Domain.BillCompany;
                // FullName is set when either part is non-blank. For example, first name "Ann"
                // with a null last name gives "Ann " with a trailing space, and two blank parts
                // give null.
                FullName = !string.IsNullOrWhiteSpace(Domain.BillFirstName) || !string.IsNullOrWhiteSpace(Domain.BillLastName) ? Domain.BillFirstName + " " + Domain.BillLastName : null;

                // Only active schedules count. A null schedule list and a list with no active
                // entries both give null here, which leads to the "-" branch.
                var schedules = (Domain.BasicScheduleData != null && Domain.BasicScheduleData.Any(e => e.IsActive))
                    ? Domain.BasicScheduleData.Where(e => e.IsActive).ToList()
                    : null;

                if (schedules != null && schedules.Count() > 0)
                {
                    hasRecurringSchedules = true;

                    RecurringScheduleBackgroudColor = Colors.GreenLight;
                    RecurringScheduleTextColor = Colors.GreenDark;
                    RecurringScheduleFramePadding = new Thickness(12, 0, 12, 0);
                    // The plan count picks the label: one active schedule gives "1 Plan", and
                    // three give "3 Plans".
                    if (schedules.Count() == 1)
                    {
                        RecurringSchedule = $"1 Plan";
                    }
                    else
                    {
                        RecurringSchedule = schedules.Count().ToString() + " Plans";
                    }
                }
                else
                {
                    // With no active plans the badge has a transparent background and zero
                    // padding, so only a gray dash shows.
                    RecurringScheduleBackgroudColor = Color.Transparent;
                    RecurringScheduleTextColor = Colors.TextGray1;
                    RecurringScheduleFramePadding = new Thickness(0);
                    RecurringSchedule = "-";
                }
            }
        }

        public bool IsLoadMore { get; }

        public Command LoadMoreCommand { get; }

        public string Email { get; }

        public string CustomerId { get; }

        public string Company { get; }

        public string FullName { get; }

        public string RecurringSchedule { get; }

        bool hasRecurringSchedules { get; }

        public Color RecurringScheduleBackgroudColor { get; }

        public Color RecurringScheduleTextColor { get; }

        public Thickness RecurringScheduleFramePadding { get; }

        public bool IsLoading
        {
             get { return _isLoading; }
             set { SetProperty(ref _isLoading, value); }
        }

        /// <summary>
        /// Each command is created on its first read and cached in its field, so bindings always
        /// get the same instance.
        /// </summary>
        public Command OpenOptionsCommand =>
            _openOptionsCommand ?? (_openOptionsCommand = new Command(Handler));

        public Command NewTransactionCommand =>
            _newTransactionCommand ?? (_newTransactionCommand = new Command(HandleNewTransaction));

        public Command DeleteCustomerCommand =>
            _deleteCustomerCommand ?? (_deleteCustomerCommand = new Command(HandleDeleteCustomer));

        public Command OpenCustomerGeneralInformationCommand =>
            _openCustomerGeneralInformationCommand ?? (_openCustomerGeneralInformationCommand = new Command(HandleOpenCustomerGeneralInformation));

        public Command OpenCustomerRecurringScheduleCommand =>
            _openCustomerRecurringScheduleCommand ?? (_openCustomerRecurringScheduleCommand = new Command(HandleOpenCustomerRecurringSchedule));

        private void HandleOpenCustomerGeneralInformation()
        {
            InternalOpenCustomerDetails(CustomerDetailsSections.GeneralInformation);
        }

        private void HandleOpenCustomerRecurringSchedule()
        {
            // Falls back to the general information section when the customer has no active
            // schedules.
            InternalOpenCustomerDetails(hasRecurringSchedules ? CustomerDetailsSections.RecurringSchedule : CustomerDetailsSections.GeneralInformation);
        }

        private void InternalOpenCustomerDetails(CustomerDetailsSections sections)
        {
            // This is a null-conditional call, so with no open delegate, as on the placeholder,
            // the tap does nothing.
            openDelegate?.Invoke(this.Domain, sections);
        }

        async void HandleDeleteCustomer()
        {
            // The popup's view model gets the customer id and the delete delegate. In
            // CustomersViewModel that delegate reloads the whole list.
            var vm = DeleteCustomerViewModel.Create(CustomerId, deleteDelgate);
            var popup = new DeleteCustomerPopup(vm);
            await NavPage.PushProviderModalAsync(popup, true);
        }

        async void HandleNewTransaction()
        {
            // Does nothing when no delegate was given. Otherwise it closes the options panel first
            // and then hands the Customer to the list.
            if (NewDelegate != null)
            {
                OptionsOpen = false;
                NewDelegate(Domain);
            }
        }

        private void Handler()
        {
            OptionsOpen = !OptionsOpen;
        }

        public bool OptionsOpen
        {
            get { return _optionsOpen; }
            set 
            {
                // RefreshDelegate runs only when the value actually changes. When the row comes
                // from CustomersViewModel.Map, the delegate calls Customers.RefreshItem on this
                // row.
                if(SetProperty(ref _optionsOpen, value))
                {
                    RefreshDelegate(this);
                }
            }
        }


    }

    public class BindableCustomerSelector : DataTemplateSelector 
    {
        public DataTemplate LoadMoreTemplate { get; set; }

        public DataTemplate ItemTemplate { get; set; }

        /// <summary>
        /// Any item that is not a BindableCustomer throws. The placeholder row gets
        /// LoadMoreTemplate, and every other row gets ItemTemplate.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var bindable = item as BindableCustomer;
            if (bindable == null)
            {
                throw new ArgumentException("incorrect model type");
            }
            else if (bindable.IsLoadMore)
            {
                return LoadMoreTemplate;
            }
            return ItemTemplate;
        }
    }
}
