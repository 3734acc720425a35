using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace BelviLix;
[XamlFilePath("Modules/Dashboard/DashboardCreditSummaryContentView.xaml")]
public partial class DashboardCreditSummaryContentView : BindableContentView<DashboardCreditSummaryViewModel>
{
}
