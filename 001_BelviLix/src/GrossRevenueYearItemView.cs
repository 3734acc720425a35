using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// One column or label of the gross revenue chart: the text of its view model.
    /// </summary>
    public class GrossRevenueYearItemView : ContentView
    {
        public GrossRevenueYearItemView()
        {
            var label = new CKLabel { FontSize = 12, TextColor = Colors.Gray1, HorizontalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, nameof(GrossRevenueChartItemViewModel.LabelName));
            Content = label;
        }
    }
}
