using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class RecurringScheduleDeletePopup : BindablePopupPage<RecurringScheduleDeleteViewModel>
    {
    }
}
