/*
 * Declares two partial value converter classes for bindings, each with an empty constructor here.
 */
using Xamarin.Forms;

namespace BelviLix
{
    public partial class SoftwareMFAStateConverter : IValueConverter
    {
        public SoftwareMFAStateConverter()
        {
        }
    }

    public partial class SMSMFAStateConverter : IValueConverter
    {
        public SMSMFAStateConverter()
        {
        }
    }
}
