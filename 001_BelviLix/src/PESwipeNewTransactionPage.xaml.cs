/*
 * Navigable page that passes its AppPESwipeViewModel to the base class, then loads its XAML.
 */
namespace BelviLix
{
	public partial class PESwipeNewTransactionPage : BindableNavigablePage<AppPESwipeViewModel>
	{
		public PESwipeNewTransactionPage(AppPESwipeViewModel vm) : base(vm)
		{
			InitializeComponent();
		}
	}
}
