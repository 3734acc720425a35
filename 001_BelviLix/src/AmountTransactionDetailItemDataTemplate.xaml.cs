/*
 * Code-behind for a DataTemplate whose content InitializeComponent loads from its paired XAML.
 */
using BelviLix.Common.Enumeration;

namespace BelviLix;

public partial class AmountTransactionDetailItemDataTemplate : DataTemplate
{
    public AmountTransactionDetailItemDataTemplate()
    {
        InitializeComponent();
    }
}
