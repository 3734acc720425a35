/*
 * Full recurring schedule record: identifiers, retry policy, schedule rule, date range, amount and
 * payment counts, last-run status, customer and billing names, and custom fields. Most dates and
 * times are strings, and only NextScheduledRunTime is a DateTime.
 */
using BelviLix.Data;
using System;

namespace BelviLix.Mobile.Data.Dto
{
    public class RecurringScheduleDto
    {
        /// <summary>
        /// Expression-bodied, so each read returns ApplicationSettings' current value and there is
        /// no setter, unlike the readonly fields that BaseMerchantRequestDto fills once at
        /// construction.
        /// </summary>
        public string SoftwareName => ApplicationSettings.SoftwareName;
        public string SoftwareVersion => ApplicationSettings.SoftwareVersion;
        public int Revision { get; set; }
        public string ScheduleId { get; set; }
        public string ScheduleName { get; set; }
        public string CustomerId { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// UseDefaultCardOnly and UseDefaultPaymentMethodOnly are separate properties, and setting
        /// one leaves the other unchanged.
        /// </summary>
        public bool UseDefaultCardOnly { get; set; }
        public int FailedTransactionRetryTimes { get; set; }
        public int DaysBetweenRetries { get; set; }
        public ScheduleRuleDto ScheduleRule { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public bool AllowInitialTransactionToDecline { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Amount is decimal here while BasicScheduleDataDto uses double, so moving a value between
        /// them needs an explicit cast.
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// Nullable, so a schedule can carry no payment total, unlike PaymentsProcessed, which is
        /// always a number.
        /// </summary>
        public Nullable<int> TotalPayments { get; set; }
        public int PaymentsProcessed { get; set; }
        public bool SkipSaturdayAndHolidays { get; set; }
        public string IntervalType { get; set; }
        public int IntervalCount { get; set; }
        public string LastTransactionStatus { get; set; }
        public string LastTransactionError { get; set; }
        public string LastProjectedPaymentDate { get; set; }
        public string Invoice { get; set; }
        public string PONumber { get; set; }
        public bool CustReceipt { get; set; }
        public DateTime NextScheduledRunTime { get; set; }
        public string InitialRunTime { get; set; }
        public string LastRunTime { get; set; }
        public bool IsActive { get; set; }
        public string CalendarCulture { get; set; }
        public string CreatedDate { get; set; }
        public string CustomerNumber { get; set; }
        public string Email { get; set; }
        public string BillFirstName { get; set; }
        public string BillMiddleName { get; set; }
        public string BillLastName { get; set; }
        public string BillCompany { get; set; }
        public string AfterMaxRetriesAction { get; set; }
        public string Custom01 { get; set; }
        public string Custom02 { get; set; }
        public string Custom03 { get; set; }
        public bool UseDefaultPaymentMethodOnly { get; set; }
    }
}
