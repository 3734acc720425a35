using System;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class GrossRevenueChart
    {
        /// <summary>
        /// The tap area the platform renderer lays over one transaction's point: a tap opens the option popup for that
        /// transaction's hour (or closes the open one, as HandleItemClick does).
        /// </summary>
        public View GenerateFrame(DateTime dateTime, float x, float y)
        {
            var frame = new Frame { BackgroundColor = Color.Transparent, HasShadow = false, Padding = 0 };
            frame.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => HandleItemClick(new GrossRevenueChartLabelItem { LabelName = dateTime.ToString("h tt") }))
            });
            return frame;
        }
    }
}
