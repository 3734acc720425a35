using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace BelviLix;

[XamlFilePath("Modules/Customers/NewTransaction/TransactionResultPopup.xaml")]
public partial class TransactionResultPopup : BindablePopupPage<TransactionResultPopupViewModel>
{
}
