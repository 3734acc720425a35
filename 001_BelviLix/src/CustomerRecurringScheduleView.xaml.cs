using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// The recurring schedules tab of a customer's details. A schedule's action popup offers
    /// preview and (de)activation only for stored schedules.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerRecurringScheduleView : BindableContentView<CustomerRecurringScheduleViewModel>
    {
        public CustomerRecurringScheduleView(CustomerRecurringScheduleViewModel vm) : base(vm)
        {
            InitializeComponent();
            vm.SetShowPopupDelegate(ShowPopup);
        }

        void ShowPopup(BindableCustomerRecurringSchedule schedule)
        {
            ViewModel.SetOnScheduleIsPopupOpen(schedule);
            if (schedule == null) return;
            ViewModel.IsPreviewVisible = !schedule.IsNew;
            ViewModel.IsDeactivateVisible = !schedule.IsNew;
            ViewModel.DeactivateText = schedule.IsActive ? "Deactivate" : "Activate";
        }
    }
}
