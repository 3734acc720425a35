/*
 * Content view bound to an AppPESwipeViewModel; its constructor only loads the XAML markup.
 */
namespace BelviLix
{
	public partial class PESwipeNewTransactionView : BindableContentView<AppPESwipeViewModel>
	{
        public PESwipeNewTransactionView() => InitializeComponent();
	}
}
