/*
 * Content view with transaction fields, bound to a CustomerNewTransactionViewModel. The
 * constructor loads the compiled XAML; the subscribe and unsubscribe overrides are empty, so this
 * view registers no handlers of its own on the view model and leaves its behavior to bindings.
 */
using BelviLix.Common.Enums;
using BelviLix.Common.Exceptions;
using BelviLix.Common.Extensions;
using BelviLix.Common.Localization;
using BelviLix.Common.Helpers;
using BelviLix.Core.Controls;
using BelviLix.DeviceServices;
using BelviLix.DeviceServices.Enums;
using Autofac;
using System.Reactive;
using static BelviLix.Common.Extensions.ExceptionExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Mobile.Domain;
using BelviLix.Mobile.Common.Utils;
using EnumExtensions = CKMobileCommon.Extensions.EnumExtensions;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerCommonFieldsNewTransaction : BindableContentView<CustomerNewTransactionViewModel>
    {
        public CustomerCommonFieldsNewTransaction()
        {
            InitializeComponent();
        }
        
        public override void SubscribeToViewModel()
        {

        }

        public override void UnsubscribeFromViewModel()
        {
        }
    }
}
