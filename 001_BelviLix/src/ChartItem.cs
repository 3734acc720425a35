using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// One slice of a dashboard pie chart: its name, its value and the colour of its slice and
    /// legend dot.
    /// </summary>
    public class ChartItem
    {
        public ChartItem(string itemName, double itemValue)
        {
            ItemName = itemName;
            ItemValue = itemValue;
        }

        public string ItemName { get; }

        public double ItemValue { get; }

        public Color ItemColor { get; set; } = Colors.Gray11;

        /// <summary>
        /// Colours the slices from the dark colour to the light one, the largest value darkest.
        /// </summary>
        public static List<ChartItem> AddColorsToChartItems(List<ChartItem> items, Color darkColor, Color lightColor)
        {
            var ordered = items.OrderByDescending(e => e.ItemValue).ToList();
            for (int i = 0; i < ordered.Count; i++)
            {
                var t = ordered.Count > 1 ? (double)i / (ordered.Count - 1) : 0d;
                ordered[i].ItemColor = Color.FromRgb(
                    darkColor.R + (lightColor.R - darkColor.R) * t,
                    darkColor.G + (lightColor.G - darkColor.G) * t,
                    darkColor.B + (lightColor.B - darkColor.B) * t);
            }
            return items;
        }

        /// <summary>
        /// The chart of a range with no amounts: one grey item of value zero.
        /// </summary>
        public static List<ChartItem> GenerateZeroValueItem() => new List<ChartItem> { new ChartItem("No data", 0d) };
    }
}
