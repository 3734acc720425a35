using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace BelviLix;
[XamlFilePath("Modules/Dashboard/DashboardTransactionActivityContentView.xaml")]
public partial class DashboardTransactionActivityContentView : BindableContentView<DashboardTransactionAcivityViewModel>
{
}
