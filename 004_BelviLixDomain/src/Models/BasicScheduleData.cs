using System;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Recurring schedule data attached to a customer.
    /// </summary>
    public class BasicScheduleData
    {
        public bool IsActive { get; set; }
        public string ScheduleId { get; set; }
        public string ScheduleName { get; set; }

        /// <summary>
        /// Value can be "Day", "Week" or "Month"
        /// </summary>
        public string IntervalType { get; set; }

        /// <summary>
        /// If set to 0, the charge will never occur.
        /// </summary>
        public int IntervalCount { get; set; }

        /// <summary>
        /// Change the amount to charge
        /// </summary>
        public double Amount { get; set; }

        /// <summary>
        /// Change the number of charges remaining for the schedule
        /// </summary>
        public int PaymentsProcessed { get; set; }

        /// <summary>
        /// Change the day on which the next charge will occur
        /// </summary>
        public DateTime NextRunTime { get; set; }

        /// <summary>
        /// Change the end date for the repeating payment.
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Gets or sets the calendar culture.
        /// </summary>
        /// <value>
        /// The calendar culture.
        /// </value>
        public CalendarType CalendarCulture { get; set; }
    }
}
