/*
 * Hosts the recurring-schedule view. A caller hands it a view model through InitViewModel, which
 * makes that model the bound ViewModel.
 */
using BelviLix.Domain.Models;

namespace BelviLix;

public partial class CURecurringScheduleContentView : BindableContentView<AbstractCURecurringScheduleViewModel>
{
	public CURecurringScheduleContentView()
	{
		InitializeComponent();
	}
	public void InitViewModel(AbstractCURecurringScheduleViewModel vm)
	{
		ViewModel = vm;
	}

	public TooltipMessageFrame TooltipMessageFrame
	{
		set
		{

		}
	}
}
