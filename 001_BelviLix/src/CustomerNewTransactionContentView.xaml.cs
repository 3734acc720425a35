using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using BelviLix.Common.Api;
using static Constants;
namespace BelviLix;

[XamlFilePath("Modules/Customers/NewTransaction/CustomerNewTransactionContentView.xaml")]
public partial class CustomerNewTransactionContentView : BindableContentView<CustomerNewTransactionViewModel>, IUseNextPreviousFeature, INextPreviousElementRegistration
{
    public IFocusableTarget? CurrentlyFocused { get; private set; }

    public CustomerNewTransactionContentView()
    {
        InitializeComponent();
    }
}
