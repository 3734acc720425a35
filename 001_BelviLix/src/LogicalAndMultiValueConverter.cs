using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A converter that performs a logical AND between all the arguments provided.
    /// </summary>
    public partial class LogicalAndMultiValueConverter : IMultiValueConverter
    {
    }
}
