/*
 * Declares a multi-value converter, combining several bound inputs, with an empty constructor.
 */
using Microsoft.Maui.Controls;

namespace BelviLix
{
	public partial class DoubleMultiValueConverter : IMultiValueConverter
	{
		public DoubleMultiValueConverter()
		{
		}
	}
}
