/*
 * Grid whose write-only Items setter makes the chart items its binding context.
 */
namespace BelviLix;

public partial class CKPieChartWithLabels : CKGrid
{
	public CKPieChartWithLabels()
	{
		InitializeComponent();
	}

	public List<ChartItem> Items
	{
		set => BindingContext = value; 
    }
}
