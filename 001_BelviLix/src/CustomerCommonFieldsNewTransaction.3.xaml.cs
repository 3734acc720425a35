/*
 * Code-behind for a content view bound to CustomerNewTransactionViewModel; its constructor only
 * loads the XAML-defined element tree.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using BelviLix.Common.Api;
using static Constants;

namespace BelviLix;

[XamlFilePath("Modules/Customers/NewTransaction/CustomerCommonFieldsNewTransaction.xaml")]
public partial class CustomerCommonFieldsNewTransaction : BindableContentView<CustomerNewTransactionViewModel>, INextPreviousElementRegistration
{
    public CustomerCommonFieldsNewTransaction()
    {
        // Must run first so named XAML elements exist before anything uses them.
        InitializeComponent();
    }
}
