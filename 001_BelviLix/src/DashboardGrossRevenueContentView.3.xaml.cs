/*
 * Code-behind for a content view bound to DashboardGrossRevenueViewModel, with a scroll handler
 * that takes no action.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using BelviLix.Common.Api;

namespace BelviLix;

[XamlFilePath("Modules/Dashboard/DashboardGrossRevenueContentView.xaml")]
public partial class DashboardGrossRevenueContentView : BindableContentView<DashboardGrossRevenueViewModel>
{
    private void CKScrollView_Scrolled(object sender, ScrolledEventArgs e)
    {
    }
}
