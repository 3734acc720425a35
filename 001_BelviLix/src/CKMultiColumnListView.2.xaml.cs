/*
 * Hosts an inner grid: ItemSource becomes the binding context and ItemTemplate goes to the grid,
 * both ignoring null or unchanged values.
 */
namespace BelviLix;

public partial class CKMultiColumnListView : CKGrid
{
    public object ItemSource
    {
        set
        {
            if (value != null && value != BindingContext)
            {
                BindingContext = value;
            }
        }
    }

    public DataTemplate ItemTemplate
    {
        set
        {
            if (value != null && value != grid.ItemTemplate)
            {
                grid.ItemTemplate = value;
            }
        }
    }

    public CKMultiColumnListView()
	{
		InitializeComponent();
    }

    void ShowItems()
    {
        // Anything but an IEnumerable<object> gives a null ItemsSource; otherwise the items are
        // copied into a new list.
        grid.ItemsSource = (BindingContext as IEnumerable<object>)?.Cast<object>().ToList();
    }
}
