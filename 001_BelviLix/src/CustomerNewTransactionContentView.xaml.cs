/*
 * Code-behind for the new-transaction content view, which exposes the currently focused target
 * alongside its XAML-loaded layout.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using BelviLix.Common.Api;
using static BelviLix.Constants;
namespace BelviLix;

public partial class CustomerNewTransactionContentView : BindableContentView<CustomerNewTransactionViewModel>, IUseNextPreviousFeature, INextPreviousElementRegistration
{
    /// <summary>
    /// Readable from outside but settable only within this class; callers must handle null.
    /// </summary>
    public IFocusableTarget? CurrentlyFocused { get; private set; }

    public CustomerNewTransactionContentView()
    {
        InitializeComponent();
    }
}
