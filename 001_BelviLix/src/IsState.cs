/*
 * Declares a Xamarin.Forms value converter, constructible without arguments as XAML resources
 * require.
 */
using Xamarin.Forms;

using BelviLix.Common;
using Autofac;

namespace BelviLix
{
    public partial class IsState : IValueConverter
    {
        public IsState()
        {
        }
    }
}
