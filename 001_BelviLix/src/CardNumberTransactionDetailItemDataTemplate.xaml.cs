/*
 * Code-behind for a DataTemplate; InitializeComponent loads its content from the XAML.
 */
namespace BelviLix;

public partial class CardNumberTransactionDetailItemDataTemplate : DataTemplate
{
    public CardNumberTransactionDetailItemDataTemplate()
    {
        InitializeComponent();
    }
}
