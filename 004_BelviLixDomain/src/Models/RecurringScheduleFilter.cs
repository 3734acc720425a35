namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Filter criteria for a recurring schedule search. Each null or empty member is meant to leave
    /// that criterion out.
    /// </summary>
    public class RecurringScheduleFilter : IRecurringScheduleFilter
    {
        #region Schedule

        /// <summary>
        /// Gets or sets is the recurring schedule deleted.
        /// </summary>
        public bool? IsDeleted { get; set; }

        /// <summary>
        /// Gets or sets is the recurring schedule active.
        /// </summary>
        public bool? Active { get; set; }

        /// <summary>
        /// Gets or sets the amount of each payment
        /// </summary>
        public double? Amount { get; set; }

        /// <summary>
        /// Gets or sets the interval count.
        /// </summary>
        public int? IntervalCount { get; set; }

        #endregion

        #region Recurring Schedule

        /// <summary>
        /// Gets or sets the customer ID to include in the filter. Must be an exact match. Partial matches will not be returned
        /// </summary>
        public string CustomerId { get; set; }
        /// <summary>
        /// Gets or sets the recurring schedule ID to include in the filter. Must be an exact match. Partial matches will not be returned
        /// </summary>
        public string ScheduleId { get; set; }

        /// <summary>
        /// Gets or sets the billing first name to include in the filter.
        /// </summary>
        public string BillFirstName { get; set; }
        /// <summary>
        /// Gets or sets the billing middle name to include in the filter.
        /// </summary>
        public string BillMiddleName { get; set; }
        /// <summary>
        /// Gets or sets the billing last name to include in the filter.
        /// </summary>
        public string BillLastName { get; set; }
        /// <summary>
        /// Gets or sets the full name of the billing.
        /// </summary>
        public string BillName { get; set; }
        /// <summary>
        /// Gets or sets the billing email to include in the filter.
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Gets or sets the billing company name to include in the filter.
        /// </summary>
        public string BillCompany { get; set; }
        /// <summary>
        /// Gets or sets the customer number to include in the filter.
        /// </summary>
        public string CustomerNumber { get; set; }

        /// <summary>
        /// Gets or sets the name of the recurring schedule to include in the filter.
        /// </summary>
        public string ScheduleName { get; set; }
        /// <summary>
        /// Gets or sets the description of the recurring schedule to include in the filter.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Gets or sets the interval type of the recurring schedule to include in the filter.
        /// </summary>
        public string IntervalType { get; set; }
        /// <summary>
        /// Gets or sets the start date to filter by. This value is exact and partial date ranges are not supported
        /// </summary>
        public string StartDate { get; set; }
        /// <summary>
        /// Gets or sets the payments remaining to include in the filter. Use -1 for infinite payments, or rules with no specified end date
        /// </summary>
        public string PaymentsRemaining { get; set; }

        #endregion
    }
}
