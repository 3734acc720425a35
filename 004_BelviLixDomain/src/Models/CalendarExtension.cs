/*
 * Converts between calendar names, date strings and DateTime values for the Gregorian and Hebrew
 * calendars, chosen by a CalendarType. Parse and the single-format TryParse both lead to the array
 * TryParse, which reads input exactly against the given formats. DateToString goes the other way:
 * it formats Gregorian dates through the invariant culture and builds Hebrew dates piece by piece
 * from the format, with help from GetSeparators. Any CalendarType other than Gregorian or Hebrew
 * makes parsing fail and formatting return an empty string.
 */
using System;
using System.Globalization;
using System.Linq;
namespace BelviLix.Domain.Models
{
    public static class CalendarExtension
    {
        /// <summary>
        /// Lowercases both sides before comparing, so "HEBREW" gives Hebrew; null or any other text
        /// gives None.
        /// </summary>
        public static CalendarType ConvertCalendarType(this String calendar)
        {
            if (calendar?.ToLower() == CalendarType.Gregorian.ToString().ToLower())
            {
                return CalendarType.Gregorian;
            }
            else if (calendar?.ToLower() == CalendarType.Hebrew.ToString().ToLower())
            {
                return CalendarType.Hebrew;
            }
            else
            {
                return CalendarType.None;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when no format matches or the calendar type is neither
        /// Gregorian nor Hebrew.
        /// </summary>
        public static DateTime? Parse(string value, string[] dateFormat, CalendarType calendarType)
        {
            if (TryParse(value, dateFormat, calendarType, out DateTime dateTime))
            {
                return dateTime;
            }

            return null;
        }

        public static bool TryParse(string value, string dateFormat, CalendarType calendarType, out DateTime dateTime)
        {
            return TryParse(value, new string[] { dateFormat }, calendarType, out dateTime);
        }

        /// <summary>
        /// Parsing is exact and succeeds if any one of the formats matches; on failure the out
        /// value is default(DateTime).
        /// </summary>
        public static bool TryParse(string value, string[] dateFormat, CalendarType calendarType, out DateTime dateTime)
        {
            if (calendarType == CalendarType.Gregorian)
            {
                if (DateTime.TryParseExact(value, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
                {
                    dateTime = result;
                    return true;
                }
            }
            else if (calendarType == CalendarType.Hebrew)
            {
                // A CultureInfo created with new is writable, so its calendar can be set to
                // HebrewCalendar; day, month and year in the text are then read as Hebrew calendar
                // values and turned into an ordinary DateTime.
                var hebrewCult = new CultureInfo("he-IL");
                hebrewCult.DateTimeFormat.Calendar = new HebrewCalendar();
                if (DateTime.TryParseExact(value, dateFormat, hebrewCult, DateTimeStyles.None, out DateTime result))
                {
                    dateTime = result;
                    return true;
                }
            }

            dateTime = default(DateTime);
            return false;
        }

        public static String DateToString(this DateTime dateTime, String format, CalendarType calendarType)
        {
            if (calendarType == CalendarType.Gregorian)
            {
                return dateTime.ToString(format, DateTimeFormatInfo.InvariantInfo);
            }
            else if (calendarType == CalendarType.Hebrew)
            {
                var now = DateTime.Now;
                var convertedNow = now.ToString(format);

                var hebrew = new HebrewCalendar();
                // Rebuilds the date from its year, month and day, dropping the time of day, so the
                // Hebrew parts below come from the date alone.
                var gregorian = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, new GregorianCalendar());
                // Example: for "dd/MM/yyyy" the separators are ['/','/'] and the split gives "dd",
                // "MM" and "yyyy"; Hebrew day 5, month 7 and year Y yield "05/07/Y". Each segment
                // is followed by the next unused separator, so the last segment gets none when
                // there is one separator fewer than segments.
                char[] splitters = GetSeparators(format);
                var array = format.Split(splitters);
                string resultString = "";
                int separatorsCounter = 0;
                foreach (var formatString in array)
                {
                    // Months are HebrewCalendar month numbers, which run to 13 in leap years; a
                    // segment containing "mm" pads a single digit with a zero.
                    if (formatString.ToLower().Contains("m"))
                    {
                        var month = hebrew.GetMonth(gregorian);
                        if (month < 10 && formatString.ToLower().Contains("mm"))
                        {
                            resultString += "0";
                        }

                        resultString += month;
                    }

                    if (formatString.ToLower().Contains("d"))
                    {
                        var day = hebrew.GetDayOfMonth(gregorian);
                        if (day < 10 && formatString.ToLower().Contains("dd"))
                        {
                            resultString += "0";
                        }

                        resultString += day;
                    }

                    // Any segment containing "yy" gets the full Hebrew year number, however many y
                    // letters it has.
                    if (formatString.ToLower().Contains("yy") || formatString.ToLower().Contains("yyyy"))
                    {
                        resultString += hebrew.GetYear(gregorian);
                    }

                    if (splitters != null && splitters.Length > 0 && separatorsCounter < splitters.Length)
                    {
                        resultString += splitters[separatorsCounter].ToString();
                        separatorsCounter++;
                    }
                }

                return resultString;
            }

            return String.Empty;
        }

        /// <summary>
        /// Collects, in order and with repeats, every character that is not d, m or y in either
        /// case; these characters both split the format and are written back between the parts.
        /// </summary>
        private static char[] GetSeparators(String dateFormat)
        {
            var format = "dDmMyY";
            var separatorsString = String.Empty;
            for (int i = 0; i < dateFormat.Length; ++i)
            {
                if (!format.Contains(dateFormat[i].ToString()))
                {
                    separatorsString += dateFormat[i].ToString();
                }
            }

            return separatorsString.ToCharArray();
        }

        /// <summary>
        /// Reads the Hebrew year, month and day of the input and builds a DateTime from them
        /// through the Hebrew calendar, so the result stands for the same day as the input with its
        /// time set to midnight.
        /// </summary>
        public static DateTime ConvertGregorianToHebrewDateTime(DateTime gregorianDateTime)
        {
            var hebrewCalendar = new HebrewCalendar();
            DateTime dateTime = new DateTime(hebrewCalendar.GetYear(gregorianDateTime),
                                             hebrewCalendar.GetMonth(gregorianDateTime),
                                             hebrewCalendar.GetDayOfMonth(gregorianDateTime), hebrewCalendar);

            return dateTime;
        }
    }
}
