using System.Collections;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The batch list of BatchListView: pull to refresh over the batches it is given as its
    /// BindingContext, showing EmptyViewTemplate while there are none.
    /// </summary>
    public class BatchListRefreshView : RefreshView
    {
        ControlTemplate _emptyViewTemplate;

        public ControlTemplate EmptyViewTemplate
        {
            get => _emptyViewTemplate;
            set
            {
                _emptyViewTemplate = value;
                ShowEmptyViewWhenEmpty();
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            ShowEmptyViewWhenEmpty();
        }

        void ShowEmptyViewWhenEmpty() => ControlTemplate = (BindingContext as ICollection)?.Count > 0 ? null : _emptyViewTemplate;
    }

    /// <summary>
    /// Holds the chart view BatchListView shows instead of its list.
    /// </summary>
    public class BatchChartView : ContentView
    {
        public View Chart
        {
            get => Content;
            set => Content = value;
        }

        /// <summary>
        /// Measures and draws the chart again.
        /// </summary>
        public void InvalidateSurface() => InvalidateMeasure();
    }
}

namespace BelviLix.OxyCharts
{
    /// <summary>
    /// The batch summary's amounts (BatchGraphicalSummaryViewModel.ChartItems) in the dashboard's
    /// pie chart with labels.
    /// </summary>
    public class MultipleDonutChartView : CKPieChartWithLabels
    {
        public MultipleDonutChartView()
        {
            SetBinding(ItemsProperty, new Binding(nameof(BatchGraphicalSummaryViewModel.ChartItems)));
        }
    }
}
