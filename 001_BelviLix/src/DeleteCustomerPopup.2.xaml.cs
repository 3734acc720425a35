using BelviLix.Common.Enums;
using BelviLix.Common.Exceptions;
using BelviLix.DeviceServices.Enums;
using BelviLix.Common.Localization;
using BelviLix.Core.Controls;
using System.Reactive;
using static BelviLix.Common.Extensions.ExceptionExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeleteCustomerPopup : BindablePopupPage<DeleteCustomerViewModel>
    {
       
    }
}
