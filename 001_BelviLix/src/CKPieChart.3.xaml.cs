/*
 * Pie chart layout whose write-only Items setter stores the chart items as its binding context for
 * the XAML bindings.
 */
namespace BelviLix;

public partial class CKPieChart : AbsoluteLayout
{
    public CKPieChart()
    {
        InitializeComponent();
    }

    void CKPieChart_SizeChanged(object sender, EventArgs e)
    {
        
    }

    public List<ChartItem> Items
    {
        set => BindingContext = value;
    }
}
