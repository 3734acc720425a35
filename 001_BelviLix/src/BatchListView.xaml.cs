/*
 * Content view for the batch list, with properties that can only be set. Each setter queues its
 * change to run on the main thread, so the page may call them from any thread. The view shows
 * either the list or a chart, and IsListView chooses which one is visible.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using BelviLix.Domain;

namespace BelviLix
{
    public partial class BatchListView : BindableContentView
    {
        public BatchListView() {
            InitializeComponent();
        }

        public bool IsRefreshing { set => Device.BeginInvokeOnMainThread(() => MainList.IsRefreshing = value); }
        public bool IsClearSearchVisible { set => Device.BeginInvokeOnMainThread(() => SearchBar_ClearButton.IsVisible = value); }
        public Command ClearSearchCommand { set => Device.BeginInvokeOnMainThread(() => SearchBar_ClearButton.Command = value); }
        public string ResultsFound { set => Device.BeginInvokeOnMainThread(() => ResultsFoundLabel.Text = value); }
        public ObservableCollectionFast<BindableBatch> BatchesSource {        
            set => Device.BeginInvokeOnMainThread(() =>
                {
                    // The collection becomes the list's BindingContext instead of its items
                    // source.
                    this.MainList.BindingContext = value;
                });
        }
        public bool IsListView {
            set {
                // Exactly one of the two views is visible: true shows the list and hides the
                // chart, and false does the reverse.
                Device.BeginInvokeOnMainThread(() => {
                    MainList.IsVisible = value;
                    MainChart.IsVisible = !value;
                });
            }
        }
        public BatchGraphicalSummaryViewModel GraphicalSummaryViewModel {
            set => Device.BeginInvokeOnMainThread(() =>
                {
                    // Each assignment builds a new donut chart bound to the summary. The layout is
                    // then forced and the surface redrawn so the new chart appears.
                    MainChart.Chart = new BelviLix.OxyCharts.MultipleDonutChartView()
                    {
                        BindingContext = value,
                        BackgroundColor = Color.White,
                        HeightRequest = 500
                    };
                    MainChart.ForceLayout();
                    MainChart.InvalidateSurface();
                });
        }
        public ControlTemplate EmptyViewTemplate {
            set => Device.BeginInvokeOnMainThread(() => MainList.EmptyViewTemplate = value);
        }
    }
}
