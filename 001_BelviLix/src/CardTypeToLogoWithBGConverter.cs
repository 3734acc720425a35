/*
 * Declares a value converter with an empty parameterless constructor, so it can be created without
 * arguments.
 */
using Microsoft.Maui.Controls;

namespace BelviLix 
{
	public partial class CardTypeToLogoWithBGConverter : IValueConverter
	{
		public CardTypeToLogoWithBGConverter()
		{
		}
	}
}
