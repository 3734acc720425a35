using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    /// <summary>
    /// XAML margin by side, e.g. {local:Margin Left=31, Top=25}; BottomCalc, when set, is a bottom
    /// computed by another extension and wins over Bottom.
    /// </summary>
    public class MarginExtension : IMarkupExtension<Thickness>
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public double BottomCalc { get; set; } = double.NaN;

        public Thickness ProvideValue(IServiceProvider serviceProvider) => new Thickness(Left, Top, Right, double.IsNaN(BottomCalc) ? Bottom : BottomCalc);

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    /// <summary>
    /// XAML sum of two numbers, e.g. a margin plus the safe-area inset.
    /// </summary>
    public class AddDoublesExtension : IMarkupExtension<double>
    {
        public double One { get; set; }
        public double Two { get; set; }

        public double ProvideValue(IServiceProvider serviceProvider) => One + Two;

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
