/*
 * Wraps a DateTime together with a System.Globalization calendar chosen from a
 * CulturedCalendarType. The stored instant is always a plain DateTime, and the calendar is used
 * only to read or build year, month and day in that calendar. One constructor keeps a DateTime as
 * given and only picks the calendar. The other reads year, month, day and time as values in the
 * chosen calendar and converts them to a DateTime through it. Day, Month, Year, DaysInMonth and
 * MonthsInYear go through the calendar, while Date, the time parts and DayOfWeek read the DateTime
 * directly.
 */
using System; //<DoNotObfuscate>
using System.Globalization; //<DoNotObfuscate>   //<solvodexAssemblies>System.Globalization.Extensions.dll</solvodexAssemblies>

namespace xCore
{
    /// <summary>
    /// This is the object of the culture date.
    /// Note that this only contains flat Date values. Not the exact representation on input.
    /// To keep exact representations, use an option like NodaTime that has a YearMonthDay option.
    /// </summary>
    public struct CulturedDate
    {
        /// <summary>
        /// Holds the instant; calendar-specific parts are computed from it on each read, not
        /// stored.
        /// </summary>
        private readonly DateTime DateValue;
        public readonly CulturedCalendarType CalendarType;
        /// <summary>
        /// Every constructor path assigns this, but default(CulturedDate) leaves it null, so the
        /// calendar-based properties need a constructed value.
        /// </summary>
        private readonly Calendar Calendar;

        public CulturedDate(DateTime value, CulturedCalendarType calendarType)
        {
            DateValue = value;
            CalendarType = calendarType;
            // gregorian jumps to default, so any enum value not listed also ends up with a
            // GregorianCalendar.
            switch (CalendarType)
            {
                case CulturedCalendarType.gregorian:
                    goto default;
                case CulturedCalendarType.japanese:
                    Calendar = new JapaneseCalendar();
                    break;
                case CulturedCalendarType.korean:
                    Calendar = new KoreanCalendar();
                    break;
                case CulturedCalendarType.taiwan:
                    Calendar = new TaiwanCalendar();
                    break;
                case CulturedCalendarType.islamic:
                    Calendar = new HijriCalendar();
                    break;
                case CulturedCalendarType.thai:
                    Calendar = new ThaiBuddhistCalendar();
                    break;
                default:
                    Calendar = new GregorianCalendar();
                    break;
            }
        }
        public CulturedDate(int year, int month, int day, CulturedCalendarType calendarType)
            : this(year, month, day, 0, 0, 0, calendarType)
        { }
        /// <summary>
        /// The components are read in the chosen calendar and ToDateTime uses its current era; for
        /// example, thai 2567-01-01 becomes DateTime 2024-01-01 because Thai Buddhist years run 543
        /// ahead. Components outside the calendar's range make ToDateTime throw.
        /// </summary>
        public CulturedDate(int year, int month, int day, int hour, int minute, int second, CulturedCalendarType calendarType)
        {
            CalendarType = calendarType;
            switch (calendarType)
            {
                case CulturedCalendarType.gregorian:
                    DateValue = new DateTime(year, month, day, hour, minute, second);
                    goto default;
                case CulturedCalendarType.japanese:
                    Calendar = new JapaneseCalendar();
                    DateValue = Calendar.ToDateTime(year, month, day, hour, minute, second, 0);
                    break;
                case CulturedCalendarType.korean:
                    Calendar = new KoreanCalendar();
                    DateValue = Calendar.ToDateTime(year, month, day, hour, minute, second, 0);
                    break;
                case CulturedCalendarType.taiwan:
                    Calendar = new TaiwanCalendar();
                    DateValue = Calendar.ToDateTime(year, month, day, hour, minute, second, 0);
                    break;
                case CulturedCalendarType.islamic:
                    Calendar = new HijriCalendar();
                    DateValue = Calendar.ToDateTime(year, month, day, hour, minute, second, 0);
                    break;
                case CulturedCalendarType.thai:
                    Calendar = new ThaiBuddhistCalendar();
                    DateValue = Calendar.ToDateTime(year, month, day, hour, minute, second, 0);
                    break;
                default:
                    Calendar = new GregorianCalendar();
                    // Checks month and day against the calendar for the current era (0); for
                    // example, month 2 day 30 in 2023 fails because GetDaysInMonth(2023, 2, 0) is
                    // 28, and this raises ApplicationException instead of a DateTime error.
                    if (month < 1 || month > Calendar.GetMonthsInYear(year, 0) || day < 1 || day > Calendar.GetDaysInMonth(year, month, 0))
                    {
                        throw new ApplicationException("Unable to parse date.");
                    }
                    DateValue = new DateTime(year, month, day, hour, minute, second);
                    break;
            }
        }
        /// <summary>
        /// Drops the time of day and uses the Gregorian year, month and day of the stored value,
        /// not the calendar's.
        /// </summary>
        public DateTime Date { get { return new DateTime(DateValue.Year, DateValue.Month, DateValue.Day); } }
        public int Second { get { return DateValue.Second; } }
        public int Minute { get { return DateValue.Minute; } }
        public int Hour { get { return DateValue.Hour; } }
        /// <summary>
        /// Converts through the calendar; a Taiwan date stored as 2024-03-15 reads as Year 113,
        /// Month 3, Day 15.
        /// </summary>
        public int Day { get { return Calendar.GetDayOfMonth(DateValue); } }
        public DayOfWeek DayOfWeek { get { return DateValue.DayOfWeek; } }
        public int Month { get { return Calendar.GetMonth(DateValue); } }
        public int Year { get { return Calendar.GetYear(DateValue); } }
        /// <summary>
        /// Passes the stored value's era, because Japanese years restart with each era and the same
        /// year number can belong to more than one.
        /// </summary>
        public int DaysInMonth { get { return Calendar.GetDaysInMonth(Year, Month, Calendar.GetEra(DateValue)); } }
        public int MonthsInYear { get { return Calendar.GetMonthsInYear(Year, Calendar.GetEra(DateValue)); } }
    }
}
