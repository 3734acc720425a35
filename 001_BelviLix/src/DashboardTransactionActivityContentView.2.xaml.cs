using Autofac;
using System.Reactive.Disposables;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Interfaces;
using Xamarin.Essentials;

namespace BelviLix
{
    /// <summary>
    /// Content view shell bound to DashboardTransactionAcivityViewModel.
    /// </summary>
    public partial class DashboardTransactionActivityContentView : BindableContentView<DashboardTransactionAcivityViewModel>
    {
    }
}
