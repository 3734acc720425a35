/*
 * Hosts a dynamic item grid and forwards spacing values and an item list to it, asking it to lay
 * the items out for the control's current size. The list is also kept in a field so that the
 * size-change handler can push it again. Both paths pass Width and Height to GenerateItemsSource.
 */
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

        private IList _dynamicItems;

        /// <summary>
        /// Like the chart items, the list is pushed and the grid generated when assigned (once sized)
        /// and again on each size change.
        /// </summary>
        public IList DynamicItems
        {
            set
            {
                _dynamicItems = value;
                ControlItemsSourceView.DynamicItems = value;
                // Before the first layout, Width and Height are -1, so generation is left to the
                // size-change handler that runs once the control has a size.
                if (this.Width > 0 && this.Height > 0)
                    ControlItemsSourceView.GenerateItemsSource(this.Width, this.Height);
            }
        }

        private static void DynamicItemsPropertyChanged_Handler(BindableObject bindable, object oldValue, object newValue)
        {
        }

        public CKPieChartLabelItemsDynamicGrid()
        {
            InitializeComponent();
            this.SizeChanged += delegate
            {
                // With no list assigned there is nothing to lay out.
                if (_dynamicItems == null)
                    return;
                ControlItemsSourceView.DynamicItems = _dynamicItems;
                ControlItemsSourceView.GenerateItemsSource(this.Width, this.Height);
            };
        }
    }
}
