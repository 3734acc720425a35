/*
 * Renders a gross revenue chart as three item containers fed from one source: the columns, their
 * labels, and month-and-year labels. Tapping a label toggles an option popup, and hiding it resets
 * each column's selection.
 */
using System.Linq;
using System.Reactive.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    public partial class GrossRevenueChart : AbsoluteLayout
    {
        /// <summary>
        /// The change callback routes every bound value into the ItemsSource setter, which rebuilds
        /// the containers; the getter reads the stored bindable value.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(GrossRevenueChartItem), typeof(GrossRevenueChart),
            propertyChanged: (bindable, oldValue, newValue) => ((GrossRevenueChart)bindable).ItemsSource = (GrossRevenueChartItem)newValue);

        public GrossRevenueChartItem ItemsSource
        {
            get => (GrossRevenueChartItem)GetValue(ItemsSourceProperty);
            set
            {
                var collection = value.ToListOrEmptyList().ToObservable();
                trueChartContainer.SubscribeToItems<GrossRevenueChartItem, GrossRevenueYearItemView, GrossRevenueChartItemViewModel>(collection);
                trueChartLabelsContainer.SubscribeToItems<GrossRevenueChartLabelItem, GrossRevenueYearItemView, GrossRevenueChartItemViewModel>(collection.Select(item => item.LabelItem));

                // These labels are built fresh from each item's Date in upper case rather than
                // taken from LabelItem.
                falseChartLabelsContainer.SubscribeToItems<GrossRevenueChartLabelItem, GrossRevenueYearItemView, GrossRevenueChartItemViewModel>(value.ToListOrEmptyList().ToObservable().Select((item, index) =>
                {
                    return new GrossRevenueChartLabelItem() { LabelName = item.Date.GetMonthAndYear().ToUpper() };
                }));
            }
        }

        public void HandleItemClick(GrossRevenueChartLabelItem labelItem)
        {
            // Any open popup means a second tap closes it instead of opening another.
            if (PopupService.PopupNavigation.PopupStack.Count > 0)
                HidePopup();
            else
                PopupService.ShowOptionPopup(labelItem);
        }

        public void HidePopup()
        {
            // Makes one reset item per existing column; for example, 12 columns give 12 items with
            // SetIsSelectedToFalse set.
            var scaleColumnCoroutine = trueChartContainer.Children.Select((item, i) =>
            {
                return new GrossRevenueChartItem() { SetIsSelectedToFalse = true };
            }).ToListOrEmptyList().ToObservable();

            trueChartContainer.SubscribeChildrenAsItems(scaleColumnCoroutine);
            OnPropertyChanged(nameof(trueChartContainer));
        }

        public GrossRevenueChart()
        {
            InitializeComponent();
        }
    }
}
