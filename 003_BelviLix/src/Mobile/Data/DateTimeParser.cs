/*
 * Turns timestamps shaped like M/d/yyyy h:m:s AM or PM into DateTime. It zero-pads each one-digit
 * part, then parses exactly against a fixed pattern with the invariant culture.
 */
using System;
using System.Globalization;

namespace BelviLix.Mobile.Data
{
    public static class DateTimeParser
    {
        public static DateTime Parse(string _dateTime)
        {
            return ParseEnUs(_dateTime);
        }
        
        private static DateTime ParseEnUs(string _dateTime)
        {
            if (string.IsNullOrWhiteSpace(_dateTime)) throw new ArgumentException(nameof(_dateTime));

            const string FORMAT = @"MM/dd/yyyy hh:mm:ss tt";
            // Expects a date, a time and an AM/PM token separated by single spaces. With fewer
            // than three parts, the indexing below throws IndexOutOfRangeException.
            var dateParts = _dateTime.Split(' ');

            var datePart = dateParts[0];
            var timePart = dateParts[1];
            var periodAndMidday = dateParts[2];

            if (!datePart.Contains("/")) throw new ArgumentException("en-US culture requires / in date part");
            if (!timePart.Contains(":")) throw new ArgumentException("en-US culture requires : in time part");

            var dateValues = datePart.Split(new char[] { '/' });  // date
            var (month, day) = (dateValues[0], dateValues[1]);

            // The exact format demands two digits per field, so month 3 becomes 03, day 7 becomes
            // 07, and hour 4 below becomes 04.
            if (month.Length == 1) month = "0" + month;
            if (day.Length == 1) day = "0" + day;

            datePart = string.Format("{0}/{1}/{2}", month, day, dateValues[2]);

            var timeValues = timePart.Split(new char[] { ':' }); // time
            var (hours, minutes, seconds) = (timeValues[0], timeValues[1], timeValues[2]);

            if (hours.Length == 1) hours = "0" + hours;
            if (minutes.Length == 1) minutes = "0" + minutes;
            if (seconds.Length == 1) seconds = "0" + seconds;
            timePart = string.Format("{0}:{1}:{2}", hours, minutes, seconds);


            var dateToParse = string.Format("{0} {1} {2}", datePart, timePart, periodAndMidday);

            // The year passes through untouched, so it must already have four digits.
            // InvariantCulture makes AM and PM parse the same on any device culture.
            return DateTime.ParseExact(dateToParse, FORMAT, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None);
        }
    }
}
