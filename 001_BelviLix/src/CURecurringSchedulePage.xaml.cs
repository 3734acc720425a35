/*
 * Page for the recurring-schedule view model that also receives keyboard events. Its only active
 * behavior is resetting the required-field flag when the page appears.
 */
using Microsoft.Maui.Controls;

namespace BelviLix;

public partial class CURecurringSchedulePage : BindableNavigablePage<AbstractCURecurringScheduleViewModel>,
											   IKeyboardHandler
{
	private void ScrollViewWithContent_Scrolled(object sender, ScrolledEventArgs e)
	{

	}

	private void ScrollViewWithContent_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
	{
	}

	public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
	{
	}

	protected override void OnAppearing()
	{
		// The reset is skipped when the binding context is null or of another type.
		if (BindingContext is AbstractCURecurringScheduleViewModel vm)
		{
			vm.ShowIsRequired = false;
		}
	}
}
