using BelviLix.Mobile.Data.Dto;
using System;
using System.Collections.Generic;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Model, that represents ScheduleReportSetting
    /// </summary>
    public class ScheduleReportSetting
    {
        /// <summary>
        /// Gets or sets a value indicating whether [show details].
        /// </summary>
        public bool ShowDetails { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ScheduleReportSetting"/> is enable.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the email addresses.
        /// </summary>
        public List<string> EmailAddresses { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduleReportSetting"/> class.
        /// </summary>
        public ScheduleReportSetting()
        {
            this.EmailAddresses = new List<string>();
        }

        /// <summary>
        /// Convert a instance of model to response dto
        /// </summary>
        /// <param name="scheduleReportSetting">Instance of model for serialization</param>
        public static ScheduleReportSettingDto ToDto(ScheduleReportSetting scheduleReportSetting)
        {
            ScheduleReportSettingDto scheduleReportSettingDto = new ScheduleReportSettingDto();
            // The list is shared with the DTO, not copied, so later edits to either one show in
            // both.
            scheduleReportSettingDto.EmailAddresses = scheduleReportSetting.EmailAddresses;
            // The DTO expects Enabled as the text "true" or "false", so bool.ToString() is
            // lowercased.
            scheduleReportSettingDto.Enabled = scheduleReportSetting.Enabled.ToString().ToLowerInvariant();
            scheduleReportSettingDto.ShowDetails = scheduleReportSetting.ShowDetails;
            return scheduleReportSettingDto;
        }
    }
}
