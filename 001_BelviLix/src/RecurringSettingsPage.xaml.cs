using BelviLix.Domain;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class RecurringSettingsPage : BindableNavigablePage<RecurringSettingsViewModel>, IKeyboardHandler
	{
	}
}
