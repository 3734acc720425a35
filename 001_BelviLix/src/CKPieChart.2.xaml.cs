using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CKPieChart : CKGrid
    {
        private List<ChartItem> items;

        /// <summary>
        /// Each assignment stores the list and builds the chart at once if the control is laid out;
        /// the chart is rebuilt from the latest list on every resize.
        /// </summary>
        public List<ChartItem> Items
        {
            set
            {
                items = value;
                BuildChart();
            }
        }

        public CKPieChart()
        {
            InitializeComponent();
            this.SizeChanged += delegate { BuildChart(); };
        }

        private void BuildChart()
        {
            if (items == null || this.Width <= 0 || this.Height <= 0)
                return;
            PieChartView.Items = items;
            PieChartView.GenerateChart(this.Width, this.Height);
        }

        /// <summary>
        /// Every size change broadcasts a message so subscribers can resize their detail labels.
        /// </summary>
        void CKPieChart_SizeChanged(object sender, System.EventArgs e)
        {
            MessagingCenter.Send(this, Constants.MessagingCenter.ResizeKnoxItemDetailLabels);
        }
    }
}
