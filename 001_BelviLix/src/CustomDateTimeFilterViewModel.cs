/*
 * View model for a custom date and time range filter. It keeps the start and end dates and times
 * as four separate values. Their setters raise change notices for the formatted strings the page
 * shows. Four click commands set ContentType, which picks the calendar or time picker on screen.
 * Apply joins each date with its time, checks the range, and passes the parts to PageUtility while
 * a loading overlay blocks back navigation. Today sets the range to today, from midnight to now,
 * and applies it only if a delegate was registered through SetTodayDelegate.
 */
using System;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace BelviLix
{
	public partial class CustomDateTimeFilterViewModel : BaseViewModel
	{
		/// <summary>
		/// Registered through SetTodayDelegate; while it is null, Today updates the fields but does
		/// not apply them.
		/// </summary>
		TodayDelegate todayDelegate;
		/// <summary>
		/// Constructor arguments kept for SetInitValues; null means use the current-month default
		/// for that end.
		/// </summary>
		DateTime? initStartDateTime;
		DateTime? initEndDateTime;
		/// <summary>
		/// Month/day/year pattern used by StartDateString and EndDateString.
		/// </summary>
		const string DateFormat = "MM/dd/yyyy";
		/// <summary>
		/// Largest allowed span in whole days; 0 turns the span check in HandleApplyClick off.
		/// </summary>
		int _maxDaysRange;

		/// <summary>
		/// Date parts only; the time of day is held apart in _startTime/_endTime and joined only
		/// when applying.
		/// </summary>
		DateTime _startDate;
		DateTime _endDate;

		TimeSpan _startTime;
		TimeSpan _endTime;


		/// <summary>
		/// Decides which picker the Is* flags expose; OnAppearing writes it directly, so no notices
		/// are raised there.
		/// </summary>
		CustomDateFilterContentType _contentType;
		TimeSpan? _minimumEndTime;

		bool _isApplying;
		bool _isLoading;

		readonly Command _calendarStartDateClickCommand;
		readonly Command _calendarEndDateClickCommand;
		readonly Command _startTimeClickCommand;
		readonly Command _endTimeClickCommand;
		readonly Command _todayClickCommand;
		readonly Command _applyClickCommand;

		/// <summary>
		/// maxDaysRange defaults to 0 (no limit); null bounds fall back to the current month.
		/// </summary>
		public CustomDateTimeFilterViewModel(DateTime? startDateTime, DateTime? endDateTime, int maxDaysRange = 0)
		{
			MaxDaysRange = maxDaysRange;
			initStartDateTime = startDateTime;
			initEndDateTime = endDateTime;

			_calendarStartDateClickCommand = new Command(CalendarStartDateClick);
			_calendarEndDateClickCommand = new Command(CalendarEndDateClick);
			_startTimeClickCommand = new Command(StartTimeClick);
			_endTimeClickCommand = new Command(EndTimeClick);
			_todayClickCommand = new Command(TodayClick);
			_applyClickCommand = new Command(ApplyClick);

			// Runs after the commands exist; each setter it calls raises its property notices.
			SetInitValues();
		}

		public override string LeftIcon => IonIcons.ArrowThinLeft;

		public override EventHandler LeftIconClick => BackClick_Handler;

		public override EventHandler LeftTextClick => BackClick_Handler;

		public override string LeftText => Labels.CancelLabel;

		async void BackClick_Handler(object sender, EventArgs e) => await PageUtility.CustomDateTimeFilterViewModelBackClick();

		int MaxDaysRange
		{
			set => _maxDaysRange = value;
		}

		public DateTime StartDate
		{
			set
			{
				// .Date drops any time part of the picked value, so only StartTime supplies the
				// hour.
				_startDate = value.Date;
				OnPropertyChanged(nameof(StartDateString));
				OnPropertyChanged(nameof(StartDate));
			}
		}

		public string StartDateString => _startDate.ToString(DateFormat);

		public DateTime EndDate
		{
			set
			{
				_endDate = value.Date;
				OnPropertyChanged(nameof(EndDateString));
				OnPropertyChanged(nameof(EndDate));
			}
		}

		public string EndDateString => _endDate.ToString(DateFormat);

		public TimeSpan StartTime
		{
			set
			{
				_startTime = value;
				OnPropertyChanged(nameof(StartTimeString));
				OnPropertyChanged(nameof(StartTime));
			}
		}

		public string StartTimeString => CKDateTimeConverter.ConvertToString(_startTime);

		public TimeSpan EndTime
		{
			set
			{
				_endTime = value;
				OnPropertyChanged(nameof(EndTimeString));
				OnPropertyChanged(nameof(EndTime));
			}
		}

		public string EndTimeString => CKDateTimeConverter.ConvertToString(_endTime);

		public CustomDateFilterContentType ContentType
		{
			set
			{
				_contentType = value;

				// The minimum-end-time step runs only when the end date is today's date.
				if (_endDate.Date == DateTime.Now.Date)
				{
					SetMinimumEndTime();
				}

				// Every flag below is derived from _contentType, so all are re-announced on each
				// change.
				OnPropertyChanged(nameof(IsCalendar));
				OnPropertyChanged(nameof(IsCalendarStartDate));
				OnPropertyChanged(nameof(IsCalendarEndDate));
				OnPropertyChanged(nameof(CurrentCalendarDateSelectStyle));
				OnPropertyChanged(nameof(IsStartTime));
				OnPropertyChanged(nameof(IsEndTime));
			}
		}

		public TimeSpan? MinimumEndTime
		{
			set
			{
				_minimumEndTime = value;
				OnPropertyChanged(nameof(MinimumEndTime));
			}
		}

		public bool IsCalendar => IsCalendarStartDate || IsCalendarEndDate;

		public bool IsCalendarStartDate => _contentType == CustomDateFilterContentType.CalendarStartDate;

		public bool IsCalendarEndDate => _contentType == CustomDateFilterContentType.CalendarEndDate;

		public bool IsStartTime => _contentType == CustomDateFilterContentType.StartTime;

		public bool IsEndTime => _contentType == CustomDateFilterContentType.EndTime;

		/// <summary>
		/// Any type other than CalendarStartDate, including both time types, maps to the EndDate
		/// style.
		/// </summary>
		public CKCalendarPickStyle CurrentCalendarDateSelectStyle => IsCalendarStartDate ? CKCalendarPickStyle.StartDate : CKCalendarPickStyle.EndDate;

		public bool IsApplying
		{
			set
			{
				_isApplying = value;

				// true disables back navigation and shows the overlay; false reverses both.
				// IsLoading writes the same NavigationHelper flag, so the last setter called wins.
				if (value)
				{
					NavigationHelper.IsBackEnable = false;
					UserDialogs.Instance.ShowLoading();
				}
				else
				{
					NavigationHelper.IsBackEnable = true;
					UserDialogs.Instance.HideLoading();
				}
			}
		}

		public bool IsLoading
		{
			set
			{
				_isLoading = value;
				if (value)
				{
					NavigationHelper.IsBackEnable = false;
					UserDialogs.Instance.ShowLoading();
				}
				else
				{
					NavigationHelper.IsBackEnable = true;
					UserDialogs.Instance.HideLoading();
				}
			}
		}

		public Command CalendarStartDateClickCommand => _calendarStartDateClickCommand;

		public Command CalendarEndDateClickCommand => _calendarEndDateClickCommand;

		public Command StartTimeClickCommand => _startTimeClickCommand;

		public Command EndTimeClickCommand => _endTimeClickCommand;

		public Command TodayClickCommand => _todayClickCommand;

		public Command ApplyClickCommand => _applyClickCommand;

		public override void OnAppearing()
		{
			base.OnAppearing();

			_contentType = CustomDateFilterContentType.CalendarStartDate;
		}

		/// <summary>
		/// Defaults run from day 1 of the current month at 00:00:00 to its last day at 23:59:59. In
		/// a 30-day month, day 1 plus one month minus one day gives day 30. Seconds are kept and
		/// milliseconds are dropped.
		/// </summary>
		void SetInitValues()
		{
			StartDate = initStartDateTime == null
				? new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)
				: (DateTime)initStartDateTime;

			EndDate = initEndDateTime == null
				? new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddDays(-1)
				: (DateTime)initEndDateTime;

			StartTime = initStartDateTime == null
				? new TimeSpan(00, 00, 00)
				: new TimeSpan(initStartDateTime.Value.Hour, initStartDateTime.Value.Minute, initStartDateTime.Value.Second);

			EndTime = initEndDateTime == null
				? new TimeSpan(23, 59, 59)
				: new TimeSpan(initEndDateTime.Value.Hour, initEndDateTime.Value.Minute, initEndDateTime.Value.Second);
		}

		void HandleChangeContentType(CustomDateFilterContentType type)
		{
			ContentType = type;
		}

		void SetMinimumEndTime()
		{
		}

		/// <summary>
		/// Set filter params when the user selected the own option.
		/// </summary>
		/// <param name="startDate">Start date value.</param>
		/// <param name="endDate">End date value.</param>
		/// <param name="startTime">Start time value.</param>
		/// <param name="endTime">End time value.</param>
		public void SetStartAndDateTimes(DateTime? startDate = null, DateTime? endDate = null, TimeSpan? startTime = null, TimeSpan? endTime = null)
		{
			if (startDate != null)
				StartDate = (DateTime)startDate;

			if (endDate != null)
				EndDate = (DateTime)endDate;

			if (startTime != null)
				StartTime = (TimeSpan)startTime;

			if (endTime != null)
				EndTime = (TimeSpan)endTime;
		}

		internal void SetTodayDelegate(TodayDelegate setTodayDate)
		{
			todayDelegate = setTodayDate;
		}

		/// <summary>
		/// Joins each date with its time into full DateTimes for validation; the page still
		/// receives the four separate parts.
		/// </summary>
		async void HandleApplyClick()
		{
			DateTime? newStartDateTime = new DateTime(_startDate.Year, _startDate.Month, _startDate.Day, _startTime.Hours, _startTime.Minutes, _startTime.Seconds);
			DateTime? newEndDateTime = new DateTime(_endDate.Year, _endDate.Month, _endDate.Day, _endTime.Hours, _endTime.Minutes, _endTime.Seconds);

			// Only an end strictly before the start is rejected, so equal start and end pass.
			if (newEndDateTime < newStartDateTime)
			{
				var alterTitle = Labels.IncorrectTime;
				var alterMessage = Labels.IncorrectRangeDescription;
				await PageUtility.DisplayAlertAsync(alterTitle, alterMessage);

				return;
			}

			if (_maxDaysRange != 0)
			{
				// Duration() makes the span positive and .Days floors it. A span of 30 days
				// 23:59:59 counts as 30 and passes a limit of 30; a span of exactly 31 days fails.
				if (((DateTime)newEndDateTime).Subtract((DateTime)newStartDateTime).Duration().Days > _maxDaysRange)
				{
					var alterTitle = Labels.IncorrectTime;
					var alterMessage = Labels.IncorrectRangeDescription;
					await PageUtility.DisplayAlertAsync(alterTitle, alterMessage);

					return;
				}
			}

			// The overlay and the blocked back button last while the apply call is awaited.
			IsApplying = true;
			await PageUtility.CustomDateTimeFilterViewModelApplyClick(_startDate, _endDate, _startTime, _endTime);
			IsApplying = false;
		}

		/// <summary>
		/// Sets today's date on both ends, with a start of 00:00:00 and an end at the current
		/// second.
		/// </summary>
		void HandleTodayClick()
		{
			StartDate = DateTime.Now;
			EndDate = DateTime.Now;

			StartTime = new TimeSpan(00, 00, 00);

			var now = DateTime.Now;
			EndTime = new TimeSpan(now.Hour, now.Minute, now.Second);

			// Apply happens only when a delegate was registered; otherwise only the shown values
			// change.
			if (todayDelegate != null)
			{
				todayDelegate();
				PageUtility.CustomDateTimeFilterViewModelApplyClick(_startDate, _endDate, _startTime, _endTime);
			}
		}

		/// <summary>
		/// Each click handler goes through HandleChangeContentType, so the ContentType setter
		/// raises all picker notices.
		/// </summary>
		void CalendarStartDateClick()
		{
			HandleChangeContentType(CustomDateFilterContentType.CalendarStartDate);
		}

		void CalendarEndDateClick()
		{
			HandleChangeContentType(CustomDateFilterContentType.CalendarEndDate);
		}

		void StartTimeClick()
		{
			HandleChangeContentType(CustomDateFilterContentType.StartTime);
		}

		void EndTimeClick()
		{
			HandleChangeContentType(CustomDateFilterContentType.EndTime);
		}

		void TodayClick()
		{
			HandleTodayClick();
		}

		void ApplyClick()
		{
			HandleApplyClick();
		}

		/// <summary>
		/// Callback with no arguments, run by Today before it applies the range.
		/// </summary>
		public delegate void TodayDelegate();
	}
}
