using BelviLix.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Common.Localization;
using BelviLix.Common.Enums;
using System.Reactive;
using static BelviLix.Common.Extensions.ExceptionExtensions;
using static BelviLix.Mobile.Domain.Constants;
using BelviLix.Mobile.Common.Utils;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SummayrBreakdownByCardPopupPage : BindablePopupPage<SummaryBreakdownByCardViewModel>
    {
    }
}
