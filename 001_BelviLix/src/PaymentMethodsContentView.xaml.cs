/*
 * Shows a payment method's options menu whenever the customer details view model signals one,
 * anchored on the control that was tapped.
 */
using Autofac;
using System;
using System.Reactive.Disposables;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Interfaces;
using Xamarin.Essentials;

namespace BelviLix
{
    public partial class PaymentMethodsContentView : BindableContentView<CustomerDetailsViewModel>
    {
        public PaymentMethodsContentView()
        {
            InitializeComponent();
            InitComponent();
        }

        public override void SubscribeToViewModel()
        {
            base.SubscribeToViewModel();

            // Added to Disposables after the base subscriptions; each tuple carries the tapped
            // control first and the payment method second.
            Disposables.Add(ViewModel.ShowPaymentMethodOptionsMenu.Subscribe( t =>
            {
                HandleShowPaymentMethodOptionsMenu(t.Item1, t.Item2);
            }));
        }

        private void HandleShowPaymentMethodOptionsMenu(View clickedControl, IBindablePaymentMethod item)
        {
            PopupService.ShowMenu(item, clickedControl);
        }
    }
}
