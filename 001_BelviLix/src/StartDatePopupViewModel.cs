using System;
using BelviLix.Domain.Models;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The start date filter of the recurring schedules: a date in a calendar; Apply hands it to
    /// the filter page through OptionSelectedCommand.
    /// </summary>
    public class StartDatePopupViewModel : BaseViewModel
    {
        CalendarType _selectedCalendarType = CalendarType.Gregorian;
        DateTime _startDate = DateTime.Today;

        public StartDatePopupViewModel()
        {
            ButtonClickCommand = new Command(() => OptionSelectedCommand?.Execute(new StartDateFilter { StartDate = StartDate, CalendarType = SelectedCalendarType }));
            CloseOptionsCommand = new Command(() => ClosePopupCommand?.Execute(null));
            OpenCalendarTypeCommand = new Command(() =>
                SelectedCalendarType = SelectedCalendarType == CalendarType.Gregorian ? CalendarType.Hebrew : CalendarType.Gregorian);
        }

        public Command<StartDateFilter> OptionSelectedCommand { get; set; }

        public Command ClosePopupCommand { get; set; }

        public Command ButtonClickCommand { get; }

        public Command CloseOptionsCommand { get; }

        public Command OpenCalendarTypeCommand { get; }

        public CalendarType SelectedCalendarType
        {
            get => _selectedCalendarType;
            set
            {
                SetProperty(ref _selectedCalendarType, value);
                RaisePropertyChanged(nameof(StartDateDisplay));
            }
        }

        public DateTime StartDate
        {
            get => _startDate;
            set
            {
                SetProperty(ref _startDate, value);
                RaisePropertyChanged(nameof(StartDateDisplay));
            }
        }

        public string StartDateDisplay => StartDate.DateToString("MM/dd/yyyy", SelectedCalendarType);
    }

    /// <summary>
    /// A start date picked for the recurring schedules filter, with the calendar it was picked in.
    /// </summary>
    public class StartDateFilter
    {
        public DateTime StartDate { get; set; }
        public CalendarType CalendarType { get; set; }
    }
}
