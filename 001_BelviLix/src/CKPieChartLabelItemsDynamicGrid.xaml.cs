/*
 * Shows a two-column legend of ChartItem entries, rebuilt whenever DynamicItems is assigned a new
 * list. The static change handler sorts the items by ItemValue from largest to smallest and sizes
 * one Auto row per pair. It then places a CKPieChartLabelTemplate bound to each item, filling left
 * to right and then top to bottom.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CKPieChartLabelItemsDynamicGrid : CKGrid
    {
        const double DefaultItemRowSpacing = 15d;
        public double ItemRowSpacing { get { return (double)GetValue(ItemRowSpacingProperty); } set { SetValue(ItemRowSpacingProperty, value); } }
        public static readonly BindableProperty ItemRowSpacingProperty = BindableProperty.Create(nameof(ItemRowSpacing), typeof(double), typeof(CKPieChartLabelItemsDynamicGrid), defaultValue: DefaultItemRowSpacing);

        const double DefaultItemColumnSpacing = 20d;
        public double ItemColumnSpacing { get { return (double)GetValue(ItemColumnSpacingProperty); } set { SetValue(ItemColumnSpacingProperty, value); } }
        public static readonly BindableProperty ItemColumnSpacingProperty = BindableProperty.Create(nameof(ItemColumnSpacing), typeof(double), typeof(CKPieChartLabelItemsDynamicGrid), defaultValue: DefaultItemColumnSpacing);
        
        /// <summary>
        /// Runs only when DynamicItems is given a new value, so adding to or removing from the same
        /// list instance does not rebuild the legend.
        /// </summary>
        static void DynamicItemsPropertyChanged_Handler(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as CKPieChartLabelItemsDynamicGrid;

            if (control == null)
                return;

            if (!(newValue is IList<ChartItem> list))
                return;

            // A null or non-ChartItem value returns before anything is cleared, so the
            // previous legend stays on screen. An empty list clears the legend.
            if (list == null || !list.Any())
            {
                control.Children.Clear();
                control.RowDefinitions?.Clear();
                control.ColumnDefinitions?.Clear();
                return;
            }

            // ToList makes a sorted copy, so the caller's list keeps its order. Items with equal
            // ItemValue stay in their source order because the sort is stable.
            list = list.OrderByDescending(e => e.ItemValue).ToList();

            control.Children.Clear();
            // ItemColumnSpacing is read only here, so changing it later takes effect on the next
            // rebuild.
            control.ColumnSpacing = control.ItemColumnSpacing;

            control.RowDefinitions?.Clear();
            control.ColumnDefinitions?.Clear();

            var colDef = GridLength.Auto;
            control.ColumnDefinitions.Add(new ColumnDefinition { Width = colDef });
            control.ColumnDefinitions.Add(new ColumnDefinition { Width = colDef });

            // With 5 items, Ceiling(5 / 2.0) = 3 rows, and the last row holds one item.
            var rowCount = (int)System.Math.Ceiling(list.Count / 2.0);
            for (int i = 0; i < rowCount; i++)
            {
                control.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            for (int i = 0, max = list.Count; i < max; i++)
            {
                ChartItem chartitem = list[i];
                // Index 3 goes to column 1, row 1, and index 4 goes to column 0, row 2.
                int column = (i) % 2;
                int row = (i) / 2;

                var cellTemplate = new CKPieChartLabelTemplate();

                cellTemplate.BindingContext = chartitem;

                control.Children.Add(cellTemplate, column, row);
            }

            control.ForceLayout();
        }
        public IList DynamicItems { get { return (IList)GetValue(DynamicItemsProperty); } set { SetValue(DynamicItemsProperty, value); } }
        /// <summary>
        /// Registered with the type IList&lt;ChartItem&gt;, which matches the cast the handler
        /// makes.
        /// </summary>
        public static readonly BindableProperty DynamicItemsProperty = BindableProperty.Create(nameof(DynamicItems), typeof(IList<ChartItem>), typeof(CKPieChartLabelItemsDynamicGrid), propertyChanged: DynamicItemsPropertyChanged_Handler);

        public CKPieChartLabelItemsDynamicGrid()
        {
            InitializeComponent();
        }
    }
}
