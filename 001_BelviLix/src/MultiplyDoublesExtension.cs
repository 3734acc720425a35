/*
 * A XAML markup extension that keeps a write-only base value and multiplier for producing a
 * double.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	public partial class MultiplyDoublesExtension : IMarkupExtension<double>
	{
		double multiplier;
		double baseValue;
		public double Multiplier { set { multiplier = value; } }
		public double Value { set { baseValue = value; } }
	}
}
