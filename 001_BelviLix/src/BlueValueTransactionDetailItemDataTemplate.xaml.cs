/*
 * Code-behind for a DataTemplate whose layout InitializeComponent builds from its XAML.
 */
namespace BelviLix;

public partial class BlueValueTransactionDetailItemDataTemplate : DataTemplate
{
    public BlueValueTransactionDetailItemDataTemplate()
    {
        InitializeComponent();
    }
}
