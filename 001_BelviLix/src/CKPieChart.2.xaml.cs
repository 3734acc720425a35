using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CKPieChart : CKGrid
    {
        /// <summary>
        /// Each assignment adds a new SizeChanged handler, so the chart is only built on the next
        /// resize, and after several assignments every list set so far is applied in turn, the last
        /// one added winning.
        /// </summary>
        public List<ChartItem> Items
        {
            set
            {
                this.SizeChanged += delegate
                {
                    PieChartView.Items = value;
                    PieChartView.GenerateChart(this.Width, this.Height);
                };
            }
        }

        public CKPieChart()
        {
            InitializeComponent();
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
