/*
 * Loads its XAML layout and passes each assigned chart item list unchanged to ControlPieChart.
 * There is no getter, so the list can only be set here.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CKPieChartWithLabels : CKGrid
    {
        public List<ChartItem> Items
        {
            set => ControlPieChart.Items = value;
        }

        public CKPieChartWithLabels()
        {
            InitializeComponent();
        }
    }
}
