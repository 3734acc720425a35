/*
 * Report schedule settings: a ShowDetails flag, an Enabled value held as a string, and recipient
 * email addresses.
 */
using System.Collections.Generic;

namespace BelviLix.Mobile.Data.Dto
{
    public class ScheduleReportSettingDto
    {
        /// <summary>
        /// Boolean
        /// </summary>
        public bool ShowDetails { get; set; }

        public string Enabled { get; set; }

        public List<string> EmailAddresses { get; set; }
    }
}
