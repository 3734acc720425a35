/*
 * Content view for a card transaction, bound to a CustomerNewTransactionViewModel; the constructor
 * only loads the compiled XAML, so the fields and bindings are defined in the markup.
 */
using BelviLix.Common.Enums;
using BelviLix.Common.Exceptions;
using BelviLix.Common.Extensions;
using BelviLix.Common.Localization;
using BelviLix.Common.Helpers;
using BelviLix.DeviceServices;
using BelviLix.DeviceServices.Enums;
using BelviLix.DeviceServices.Printer.Zebra;
using BelviLix.Core.Controls;
using Autofac;
using System.Reactive;
using static BelviLix.Common.Extensions.ExceptionExtensions;
using BelviLix.Mobile.Domain;
using BelviLix.Mobile.Common.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SignaturePad.Forms;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerCardNewTransactionContentView : BindableContentView<CustomerNewTransactionViewModel>
    {
        public CustomerCardNewTransactionContentView()
        {
            // Must run before any named XAML element is used, since it creates them.
            InitializeComponent();
        }
    }
}
