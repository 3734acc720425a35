/*
 * Recurring-schedules view over the customer details view model; construction only loads its XAML
 * layout.
 */
using BelviLix.Domain.Models;
using Microsoft.Maui.Controls;

namespace BelviLix;

public partial class CustomerRecurringSchedulesContentView : BindableContentView<CustomerDetailsViewModel>
{
	public CustomerRecurringSchedulesContentView()
	{
		InitializeComponent();
	}
}
