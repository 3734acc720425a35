/*
 * Stores two Thickness values for a boolean value converter, one for true and one for false. Both
 * are write-only and, being structs, stay zero thickness until set.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace BelviLix 
{ 
	public partial class BooleanToTwoThicknessConverter : IValueConverter
	{
        private Thickness _trueThickness;
        private Thickness _falseThickness;

        public Thickness TrueThickness
        {
            set
            {
                _trueThickness = value;
            }
        }

        public Thickness FalseThickness
        {
            set
            {
                _falseThickness = value;
            }
        }
         
	}
}
