/*
 * Code-behind of a XAML-defined data template whose constructor loads the markup through
 * InitializeComponent.
 */
using BelviLix.Domain.Services;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using System.Reactive.Disposables;
using BelviLix.Domain;
namespace BelviLix;



public partial class PaymentMethodTemplate : DataTemplate
{
    public PaymentMethodTemplate()
    {
        InitializeComponent();
    }
}
