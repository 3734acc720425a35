using BelviLix.Domain.Services;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using System.Reactive.Disposables;
using CommunityToolkit.Maui.Core.Extensions;
using BelviLix.Domain;
namespace BelviLix;



public partial class PaymentMethodTemplate : DataTemplate
{
    public PaymentMethodTemplate()
    {
        InitializeComponent();
    }
}
