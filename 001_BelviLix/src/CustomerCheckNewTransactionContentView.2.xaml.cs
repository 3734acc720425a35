/*
 * Content view for a check transaction that uses the same CustomerNewTransactionViewModel type as
 * the card view. It loads its XAML in the constructor and overrides both view model subscription
 * hooks with empty bodies.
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

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerCheckNewTransactionContentView : BindableContentView<CustomerNewTransactionViewModel>
    {
        public CustomerCheckNewTransactionContentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing is attached to the view model here, so UnsubscribeFromViewModel has nothing to
        /// detach.
        /// </summary>
        public override void SubscribeToViewModel()
        {
        }

        public override void UnsubscribeFromViewModel()
        {
        }
    }
}
