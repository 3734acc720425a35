/*
 * Declares a Xamarin.Forms value converter that has an empty parameterless constructor.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class AmountAdditionConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AmountAdditionConverter()
        {
        }
    }
}
