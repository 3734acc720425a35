using BelviLix.Domain;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class RecurringSettingsPage : BindableNavigablePage<RecurringSettingsViewModel>, IKeyboardHandler
	{
		public static readonly double TooltipEdgeSpacing = 10d;

		public RecurringSettingsPage(RecurringSettingsViewModel vm) : base(vm)
		{
			InitializeComponent();
		}

		public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
		{
		}
	}
}
