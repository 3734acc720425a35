using System.Collections;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class CKPieChartLabelItemsDynamicGrid : CKGrid
    {
        public double ItemRowSpacing
        {
            set => ControlItemsSourceView.ItemRowSpacing = value;
        }

        public double ItemColumnSpacing
        {
            set => ControlItemsSourceView.ItemColumnSpacing = value;
        }

        /// <summary>
        /// Like the chart items, the list is only pushed and the grid generated on a later size
        /// change, and each assignment adds another handler.
        /// </summary>
        public IList DynamicItems
        {
            set
            {
                this.SizeChanged += delegate
                {
                    ControlItemsSourceView.DynamicItems = value;
                    ControlItemsSourceView.GenerateItemsSource(this.Width, this.Height);
                };
            }
        }

        private static void DynamicItemsPropertyChanged_Handler(BindableObject bindable, object oldValue, object newValue)
        {
        }

        public CKPieChartLabelItemsDynamicGrid()
        {
            InitializeComponent();
        }
    }
}
