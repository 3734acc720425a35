using Xamarin.Forms;

namespace BelviLix
{
    public partial class StringToBooleanConverter : BindableObject, IValueConverter
    {

    }
}
