/*
 * Navigable page that passes its AbstractVP3300ViewModel to the base class, then loads its XAML.
 */
namespace BelviLix
{
	public partial class NewSwipePage : BindableNavigablePage<AbstractVP3300ViewModel>
	{
		public NewSwipePage(AbstractVP3300ViewModel vm) : base(vm)
		{
			InitializeComponent();
		}
	}
}
