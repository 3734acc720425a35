/*
 * Converter part storing a write-only double that can be read only inside the class.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class StringLenghtToDouble : IValueConverter
    {
        private double _doubleValue;

        public double DoubleValue { set => _doubleValue = value; }
    }
}
