/*
 * Converts HistoryDate filter values to day counts, display labels and stored setting strings, and
 * parses such strings back. ConvertTransactionHistoryDate and ToSettingString are inverses for
 * Today through Last90Days, so those values can be saved and read back unchanged. ThisMonth and
 * Unknown get a label from TransactionHistoryDateLocalization but make ToDaysInPast and
 * ToSettingString throw, so those two values must not be passed to either method.
 */
using System;

namespace BelviLix.Domain.Models
{
    public static class HistoryDateExtensions
    {
        /// <summary>
        /// Returns how many days back the filter reaches: Today is 0, Yesterday is 1 and Last30Days
        /// is 30. Every listed case returns a number and anything else throws, so the nullable
        /// result is never null here.
        /// </summary>
        public static int? ToDaysInPast(this HistoryDate d)
        {
            switch (d)
            {
                case HistoryDate.Today: return 0;
                case HistoryDate.Yesterday: return 1;
            
                case HistoryDate.Last2Days: return 2;
                case HistoryDate.Last3Days: return 3;
                case HistoryDate.Last4Days: return 4;
                case HistoryDate.Last5Days: return 5;
                case HistoryDate.Last6Days: return 6;
                case HistoryDate.Last7Days: return 7;
                
                case HistoryDate.Last30Days: return  30;
                case HistoryDate.Last60Days: return  60;
                case HistoryDate.Last90Days: return  90;
            }

            // Reached by ThisMonth, Unknown and any value without a case above; the message
            // includes the value's name.
            throw new InvalidOperationException($"Value of {d} is not supported.");
        }

        /// <summary>
        /// Gives an English label for each named value, including ThisMonth and Unknown, which the
        /// other conversions reject.
        /// </summary>
        public static string TransactionHistoryDateLocalization(this HistoryDate dateType)
        {
            switch (dateType)
            {
                case HistoryDate.Today: return "Today";
                case HistoryDate.Yesterday: return "Yesterday";
                case HistoryDate.ThisMonth: return "This month";
                case HistoryDate.Last2Days: return "Last 2 days";
                case HistoryDate.Last3Days: return "Last 3 days";
                case HistoryDate.Last4Days: return "Last 4 days";
                case HistoryDate.Last5Days: return "Last 5 days";
                case HistoryDate.Last6Days: return "Last 6 days";
                case HistoryDate.Last7Days: return "Last 7 days";
                case HistoryDate.Last30Days: return "Last 30 days";
                case HistoryDate.Last60Days: return "Last 60 days";
                case HistoryDate.Last90Days: return "Last 90 days";
                case HistoryDate.Unknown: return "Unknown";

                default:
                    // Reached only by values not named above, such as an integer cast to
                    // HistoryDate.
                    throw new NotImplementedException("Unsupported date filter value");
            }
        }

        /// <summary>
        /// Lower-cases the input before matching, so "TODAY" gives Today; day filters are stored as
        /// bare numbers, so "30" gives Last30Days. A null string throws NullReferenceException from
        /// ToLowerInvariant, and no string produces ThisMonth.
        /// </summary>
        public static HistoryDate ConvertTransactionHistoryDate(this string data)
        {
            switch (data.ToLowerInvariant())
            {
                case "today":
                    return HistoryDate.Today;
                case "yesterday":
                    return HistoryDate.Yesterday;
                case "2":
                    return HistoryDate.Last2Days;
                case "3":
                    return HistoryDate.Last3Days;
                case "4":
                    return HistoryDate.Last4Days;
                case "5":
                    return HistoryDate.Last5Days;
                case "6":
                    return HistoryDate.Last6Days;
                case "7":
                    return HistoryDate.Last7Days;
                case "30":
                    return HistoryDate.Last30Days;
                case "60":
                    return HistoryDate.Last60Days;
                case "90":
                    return HistoryDate.Last90Days;
                // Any other text, including "" and " 7", yields Unknown instead of throwing.
                default:
                    return HistoryDate.Unknown;
            }
        }


		        /// <summary>
		        /// Inverse of ConvertTransactionHistoryDate, Today through Last90Days. ThisMonth
		        /// throws here.
		        /// </summary>
		        public static string ToSettingString(this HistoryDate date)
        {
            switch (date)
            {
                case HistoryDate.Today:
                    return "today";
                case HistoryDate.Yesterday:
                    return "yesterday";
                case HistoryDate.Last2Days:
                    return "2";
                case HistoryDate.Last3Days:
                    return "3";
                case HistoryDate.Last4Days:
                    return "4";
                case HistoryDate.Last5Days:
                    return "5";
                case HistoryDate.Last6Days:
                    return "6";
                case HistoryDate.Last7Days:
                    return "7";
                case HistoryDate.Last30Days:
                    return "30";
                case HistoryDate.Last60Days:
                    return "60";
                case HistoryDate.Last90Days:
                    return "90";

                // Unknown and ThisMonth reach this throw, so a value that
                // ConvertTransactionHistoryDate parsed as Unknown can't be written back.
                default:
                    throw new NotImplementedException("Unsupported date filter value");
            }
        }
    }
}
