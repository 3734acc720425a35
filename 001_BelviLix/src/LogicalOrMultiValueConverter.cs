using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A converter that performs a logical OR between all the arguments provided.
    /// </summary>
    public partial class LogicalOrMultiValueConverter : IMultiValueConverter
    {
    }
}
