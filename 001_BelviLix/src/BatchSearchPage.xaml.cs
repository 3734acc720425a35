using BelviLix.Core.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Common.Localization;
using BelviLix.Common.Enums;
using System.Reactive;
using Acr.UserDialogs;
using BelviLix.Common.Exceptions;
using static BelviLix.Common.Extensions.ExceptionExtensions;
using static BelviLix.Mobile.Domain.Constants;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BatchSearchPage : BindablePopupPage<BatchSearchViewModel>
    {
    }
}
