/*
 * Grid whose spacing setters write straight to RowSpacing and ColumnSpacing and whose DynamicItems
 * list becomes its binding context.
 */
using System.Collections;

namespace BelviLix;

public partial class CKPieChartLabelItemsDynamicGrid : CKGrid
{
    public double ItemRowSpacing { set => RowSpacing = value; }
    public double ItemColumnSpacing { set => ColumnSpacing = value; }
    public IList DynamicItems { set => BindingContext = value; }

    public CKPieChartLabelItemsDynamicGrid()
	{
		InitializeComponent();
	}
}
