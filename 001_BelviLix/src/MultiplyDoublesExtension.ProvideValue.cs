using System;

namespace BelviLix
{
    /// <summary>
    /// Value times Multiplier, for XAML sizes.
    /// </summary>
    public partial class MultiplyDoublesExtension
    {
        public double ProvideValue(IServiceProvider serviceProvider) => baseValue * multiplier;

        object Xamarin.Forms.Xaml.IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
