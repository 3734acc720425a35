/*
 * Popup code-behind that passes the given PreviewScheduleViewModel to its base, then loads its
 * XAML.
 */
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class PreviewSchedulePopup : BindablePopupPage<PreviewScheduleViewModel>
    {
        public PreviewSchedulePopup(PreviewScheduleViewModel vm) : base(vm)
        {
            InitializeComponent();
        }
    }
}
