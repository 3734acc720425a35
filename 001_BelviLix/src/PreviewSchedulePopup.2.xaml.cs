using BelviLix;
using Microsoft.Maui.Controls;

namespace BelviLix;

public partial class PreviewSchedulePopup : BindablePopupPage<PreviewScheduleViewModel>
{
}
