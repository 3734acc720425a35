/*
 * Code-behind that only loads the grid's XAML markup through InitializeComponent.
 */
namespace BelviLix;

public partial class CKPieChartLabelTemplate : CKGrid
{
	public CKPieChartLabelTemplate()
	{
		InitializeComponent();
	}
}
