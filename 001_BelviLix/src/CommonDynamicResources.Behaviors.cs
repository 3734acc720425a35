/*
 * Spacing values for tooltips: an adjustable message spacing and a fixed edge spacing, both 10.
 */
using System.Reactive.Linq;
using BelviLix.Mobile;
using BelviLix.Mobile.Common;
using Xamarin.Forms;

namespace BelviLix
{
    public static class TooltipExtensions
    {
        public static double TooltipAndMessageSpacing = 10;
        private const double TooltipEdgeSpacing = 10.0;
    }
}
