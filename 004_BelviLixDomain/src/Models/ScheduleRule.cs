using BelviLix.Mobile.Data.Dto;
using System;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Model, that represents schedule rule
    /// </summary>
    public class ScheduleRule 
    {        
        /// <summary>
        /// Gets or sets the type of the rule.
        /// </summary>
        /// <value>
        /// The type of the rule.
        /// </value>
        public RuleType RuleType { get; set; }
        /// <summary>
        /// Gets or sets the day of week.
        /// </summary>
        /// <value>
        /// The day of the week.
        /// </value>
        public int DayOfWeek { get; set; }
        /// <summary>
        /// Gets or sets the day of month.
        /// </summary>
        /// <value>
        /// The day of the month.
        /// </value>
        public int DayOfMonth { get; set; }
        /// <summary>
        /// Gets or sets the month of year.
        /// </summary>
        /// <value>
        /// The month of the year.
        /// </value>
        public int MonthOfYear { get; set; }
        /// <summary>
        /// Gets or sets the n.
        /// </summary>
        /// <value>
        /// The n.
        /// </value>
        public int N { get; set; }
        /// <summary>
        /// Gets or sets the type of the nth.
        /// </summary>
        /// <value>
        /// The type of the nth.
        /// </value>
        public NthOfType NthOfType { get; set; }

        /// <summary>
        /// Map <see cref="ScheduleRule"/> to <see cref="ScheduleRuleDto"/> server response
        /// </summary>
        /// <param name="scheduleRule">Rule to map</param>
        public static ScheduleRuleDto MapToDto(ScheduleRule scheduleRule)
        {
            // A null rule maps to null, so schedules without a rule send no rule.
            if (scheduleRule != null)
            {
                ScheduleRuleDto dto = new ScheduleRuleDto();
                dto.DayOfMonth = scheduleRule.DayOfMonth;
                dto.DayOfWeek = scheduleRule.DayOfWeek;
                dto.MonthOfYear = scheduleRule.MonthOfYear;
                dto.N = scheduleRule.N;
                // Enum names are sent verbatim, so renaming a member changes what the server
                // receives.
                dto.NthOfType = scheduleRule.NthOfType.ToString();
                dto.RuleType = scheduleRule.RuleType.ToString();
                return dto;
            }
            else return null;
        }
    }
}
