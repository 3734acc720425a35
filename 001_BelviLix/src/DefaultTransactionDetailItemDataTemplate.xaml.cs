/*
 * Code-behind for a DataTemplate whose content comes from XAML through InitializeComponent.
 */
namespace BelviLix;

public partial class DefaultTransactionDetailItemDataTemplate : DataTemplate
{
    public DefaultTransactionDetailItemDataTemplate()
    {
        InitializeComponent();
    }
}
