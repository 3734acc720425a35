using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace BelviLix;
[XamlFilePath("Modules/Dashboard/DashboardSalesSummaryContenView.xaml")]
public partial class DashboardSalesSummaryContenView : BindableContentView<DashboardSalesSummaryViewModel>
{
}
