using BelviLix.Common.Enums;
using BelviLix.Common.Localization;
using BelviLix.Core.Adapters;
using BelviLix.Core.Controls;
using BelviLix.DeviceServices.Enums;
using System.Reactive;
using static BelviLix.Common.Extensions.ExceptionExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Common.Exceptions;
using BelviLix.Common.Helpers;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardSelectView : BindablePopupPage<CardSelectViewModel>
    {
    }
}
