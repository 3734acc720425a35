using BelviLix.Common.Api;

namespace BelviLix;

[XamlFilePath("Modules/Customers/NewTransaction/CustomerNewTransactionPage.xaml")]
public partial class CustomerNewTransactionPage : BindableNavigablePage<CustomerNewTransactionViewModel>
{
}
