/*
 * Transaction-history view sharing the customer details view model; construction only loads its
 * XAML.
 */
using BelviLix.Common;
namespace BelviLix;

public partial class CustomerTransactionHistoryContentView : BindableContentView<CustomerDetailsViewModel>
{
	public CustomerTransactionHistoryContentView()
	{
		InitializeComponent();
	}
}
