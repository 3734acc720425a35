using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviLix
{
    /// <summary>
    /// The gross revenue of a date range: its begin and end, and the merged transactions of it.
    /// </summary>
    public class GrossRevenueChartItem
    {
        public DateTime BeginDateTime { get; set; }

        public DateTime EndDateTime { get; set; }

        public List<DashboardTransaction> Transactions { get; set; }

        public DateTime Date => BeginDateTime;

        /// <summary>
        /// Set on the items that only reset the selection of the chart's columns.
        /// </summary>
        public bool SetIsSelectedToFalse { get; set; }

        public GrossRevenueChartLabelItem LabelItem => new GrossRevenueChartLabelItem
        {
            LabelName = (Transactions?.Sum(e => e.Total) ?? 0d).ToString("C")
        };
    }

    /// <summary>
    /// The text under a column of the gross revenue chart.
    /// </summary>
    public class GrossRevenueChartLabelItem
    {
        public string LabelName { get; set; }
    }

    /// <summary>
    /// Binding context of one column or label of the gross revenue chart.
    /// </summary>
    public class GrossRevenueChartItemViewModel : BaseViewModel
    {
        private bool _isSelected;

        public GrossRevenueChartItemViewModel(object item)
        {
            Update(item);
        }

        public string LabelName { get; private set; }

        public double Sale { get; private set; }

        public double Credit { get; private set; }

        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }

        public void Update(object item)
        {
            switch (item)
            {
                case GrossRevenueChartItem chartItem when chartItem.SetIsSelectedToFalse:
                    IsSelected = false;
                    break;
                case GrossRevenueChartItem chartItem:
                    Sale = chartItem.Transactions?.Sum(e => e.Sale) ?? 0d;
                    Credit = chartItem.Transactions?.Sum(e => e.Credit) ?? 0d;
                    LabelName = chartItem.LabelItem.LabelName;
                    break;
                case GrossRevenueChartLabelItem labelItem:
                    LabelName = labelItem.LabelName;
                    break;
            }
            RaisePropertyChanged(nameof(LabelName));
        }
    }

    public static class GrossRevenueChartExtensions
    {
        public static List<T> ToListOrEmptyList<T>(this T item) where T : class => item == null ? new List<T>() : new List<T> { item };

        public static List<T> ToListOrEmptyList<T>(this IEnumerable<T> items) => items?.ToList() ?? new List<T>();

        public static string GetMonthAndYear(this DateTime date) => date.ToString("MMM yyyy");

        /// <summary>
        /// Replaces the layout's children with one view a item, each bound to a view model made
        /// from its item.
        /// </summary>
        public static IDisposable SubscribeToItems<TItem, TView, TViewModel>(this Xamarin.Forms.Layout<Xamarin.Forms.View> layout, IObservable<TItem> items)
            where TView : Xamarin.Forms.View, new()
        {
            layout.Children.Clear();
            return items.Subscribe(item => layout.Children.Add(new TView
            {
                BindingContext = Activator.CreateInstance(typeof(TViewModel), item)
            }));
        }

        /// <summary>
        /// Hands each item to the view model of the child at its position.
        /// </summary>
        public static IDisposable SubscribeChildrenAsItems<TItem>(this Xamarin.Forms.Layout<Xamarin.Forms.View> layout, IObservable<TItem> items)
        {
            var index = 0;
            return items.Subscribe(item =>
            {
                if (index < layout.Children.Count)
                    (layout.Children[index].BindingContext as GrossRevenueChartItemViewModel)?.Update(item);
                index++;
            });
        }
    }
}
