namespace BelviLix
{
	public partial class PESwipeNewTransactionPage : BindableNavigablePage<AppPESwipeViewModel>
	{
	}
}
