/*
 * Code-behind for a compiled XAML control template; the constructor only loads its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ExpandableTabTitleControlTemplate : ControlTemplate
	{
		public ExpandableTabTitleControlTemplate()
		{
			InitializeComponent();
		}
	}
}
