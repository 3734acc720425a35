using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Null to boolean value converter.
    /// </summary>
    public partial class NullReferenceToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Sets whether a null input converts to true or to false.
        /// </summary>
        private bool _nullIsTrue;

        public bool NullIsTrue { set => _nullIsTrue = value; }
    }
}
