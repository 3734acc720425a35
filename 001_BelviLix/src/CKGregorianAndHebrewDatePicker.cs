using BelviLix.Domain.Models;
using System;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Holds calendar type, minimum date and selected date in write-only fields; no drawing is done
    /// in this class.
    /// </summary>
    public class CKGregorianAndHebrewDatePicker : View
    {
        private CalendarType _calendarType;
        private DateTime _minDate;
        private DateTime _selectedDate;

        /// <summary>
        /// Values are only stored; MinDate is not checked against SelectedDate here.
        /// </summary>
        public CalendarType CalendarType { set { _calendarType = value; } }
        public DateTime MinDate { set { _minDate = value; } }
        public DateTime SelectedDate { set { _selectedDate = value; } }
    }
}
