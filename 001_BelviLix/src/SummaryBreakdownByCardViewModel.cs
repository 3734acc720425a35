/*
 * Builds the state for a popup that breaks the given batches down by card. It hands the batches to
 * a BreakdownByCardViewModel, formats the date range text, and its close command pops the modal.
 */
using System;
using System.Collections.Generic;
using BelviLix.Common;
using BelviLix.Domain.Models;
using Xamarin.Forms;

namespace BelviLix
{
	public class SummaryBreakdownByCardViewModel : BaseViewModel
	{
		#region Variable

		private BreakdownByCardViewModel _breakdownByCardViewModel;

		private string _dateRange;

		#endregion

		#region Constructors and Initializers
		public SummaryBreakdownByCardViewModel(List<Batch> batchs, bool isClosedBatch, BatchesDateRangeType dateRangeType, DateTime beginDate, DateTime endDate)
		{
			// The flag is inverted: the child view model receives true for batches that are not
			// closed.
			BreakdownByCardViewModel = new BreakdownByCardViewModel(batchs, !isClosedBatch);
			ClosePopupCommand = new Command(() => HandleClosePopup());

			// Today and Yesterday show one MM/dd/yyyy date in parentheses, and endDate is ignored
			// for them. Every other range type shows begin - end inside the parentheses.
			DateRange = $"({beginDate.ToString("MM/dd/yyyy")}";

			if(dateRangeType == BatchesDateRangeType.Today || dateRangeType == BatchesDateRangeType.Yesterday)
			{
				DateRange += ")";
			}
			else
			{
				DateRange += $" - {endDate.ToString("MM/dd/yyyy")})";
			}
		}

		#endregion

		#region Properties

		public BreakdownByCardViewModel BreakdownByCardViewModel
		{
			get { return _breakdownByCardViewModel; }
			set { SetProperty(ref _breakdownByCardViewModel, value); }
		}

		public string DateRange
		{
			get { return _dateRange; }
			set { SetProperty(ref _dateRange, value); }
		}

		public Command ClosePopupCommand { get; }


		#endregion

		#region Events

		private async void HandleClosePopup()
		{
			await NavPage.PopProviderModalAsync(true);
		}

		#endregion

	}
}
