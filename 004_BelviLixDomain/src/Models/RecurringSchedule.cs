using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Mobile.Data.Dto;
using System;
using System.Linq;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Model, that represents recurring schedule
    /// </summary>
    public partial class RecurringSchedule 
    {        
        /// <summary>
        /// Gets the revision number of the schedule. A value greater than 0 mean the schedule was modified. Value will be zero if schedule was not modifeid
        /// </summary>
        public int Revision { get; set; }
        /// <summary>
        /// Gets or sets the Schedule ID
        /// </summary>
        public string ScheduleId { get; set; }
        /// <summary>
        /// Gets or sets the Recurring Schedule name
        /// </summary>
        /// <value>
        /// The Recurring Schedule name
        /// </value>
        public string ScheduleName { get; set; }
        /// <summary>
        /// Gets or sets the Customer ID
        /// </summary>
        public string CustomerId { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this schedule is deleted
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to use customer's default card only or the next cards specified, when the default card failed
        /// </summary>
        public bool UseDefaultCardOnly { get; set; }
        /// <summary>
        /// Gets or sets a value indicating number of times to retry the transaction for failed attempts
        /// </summary>
        public int FailedTransactionRetryTimes { get; set; }
        /// <summary>
        /// Gets or sets the number of days to wait between retrying the transaction if it fails
        /// </summary>
        public int DaysBetweenRetries { get; set; }
        /// <summary>
        /// Gets or sets the rule (If IntervalType = monthly)
        /// </summary>
        public ScheduleRule ScheduleRule { get; set; }
        /// <summary>
        /// Gets or sets the date at which the first payment started processing.
        /// </summary>
        /// <value>
        /// The start date.
        /// </value>
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Gets or sets the date at which to stop processing payments.
        /// </summary>
        /// <value>
        /// The end date.
        /// </value>
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the initial transaction may be declined.
        /// </summary>
        public bool AllowInitialTransactionToDecline { get; set; }
        /// <summary>
        /// Gets or sets the system generated description for the recurring schedule
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }
        /// <summary>
        /// Gets or sets the payment amount
        /// </summary>
        public double Amount { get; set; }
        /// <summary>
        /// Gets or sets the total number of payments to be processed, or null if variable.
        /// </summary>
        /// <value>
        /// The total number of payments.
        /// </value>
        public int? TotalPayments { get; set; }
        /// <summary>
        /// Gets or sets the number of payments already processed.
        /// </summary>
        /// <value>
        /// The payments processed.
        /// </value>
        public int PaymentsProcessed { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to skip Saturday and holidays.
        /// </summary>
        public bool SkipSaturdayAndHolidays { get; set; }
        /// <summary>
        /// Gets or sets the interval type.
        /// </summary>
        /// <value>
        /// The type of the interval.
        /// </value>
        public IntervalType IntervalType { get; set; }
        /// <summary>
        /// Gets or sets the interval count.
        /// </summary>
        /// <value>
        /// The interval count.
        /// </value>
        public int IntervalCount { get; set; }
        /// <summary>
        /// Gets or sets the last transaction status.
        /// </summary>
        /// <value>
        /// The last transaction status.
        /// </value>
        public ScheduleLastTransactionStatusType LastTransactionStatus { get; set; }
        /// <summary>
        /// Gets or sets the last transaction error message (If applicable)
        /// </summary>
        /// <value>
        /// The last transaction error.
        /// </value>
        public string LastTransactionError { get; set; }
        /// <summary>
        /// Gets or sets the last projected payment date.
        /// </summary>
        /// <value>
        /// The last projected payment date.
        /// </value>
        public string LastProjectedPaymentDate { get; set; }
        /// <summary>
        /// Gets or sets the invoice.
        /// </summary>
        /// <value>
        /// The invoice.
        /// </value>
        public string Invoice { get; set; }
        /// <summary>
        /// Gets or sets the PO number.
        /// </summary>
        /// <value>
        /// The po number.
        /// </value>
        public string PONumber { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [customer receipt].
        /// </summary>
        public bool CustReceipt { get; set; }
        /// <summary>
        /// Gets or sets the next scheduled run time.
        /// </summary>
        /// <value>
        /// The next scheduled run time.
        /// </value>
        public DateTime NextScheduledRunTime { get; set; }
        /// <summary>
        /// Gets or sets the initial run time.
        /// </summary>
        /// <value>
        /// The initial run time.
        /// </value>
        public string InitialRunTime { get; set; }
        /// <summary>
        /// Gets or sets the last run time.
        /// </summary>
        /// <value>
        /// The last run time.
        /// </value>
        public string LastRunTime { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Gets or sets the calendar culture.
        /// </summary>
        public CalendarType CalendarCulture { get; set; }
        /// <summary>
        /// Gets or sets the created date.
        /// </summary>
        public string CreatedDate { get; set; }
        /// <summary>
        /// Gets or sets the customer number.
        /// </summary>
        public string CustomerNumber { get; set; }
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Gets or sets the billing first name.
        /// </summary>
        public string BillFirstName { get; set; }
        /// <summary>
        /// Gets or sets the name of the billing middle.
        /// </summary>
        /// <value>
        /// The name of the billing middle.
        /// </value>
        public string BillingMiddleName { get; set; }
        /// <summary>
        /// Gets or sets the billing last name.
        /// </summary>
        public string BillLastName { get; set; }
        /// <summary>
        /// Gets or sets the billing company.
        /// </summary>
        public string BillCompany { get; set; }
        /// <summary>
        /// Gets or sets the type of the after max retries action.
        /// </summary>
        public AfterMaxRetriesActionType AfterMaxRetriesAction { get; set; }
        /// <summary>
        /// Gets or sets the custom01 
        /// </summary>
        public string Custom01 { get; set; }
        /// <summary>
        /// Gets or sets the custom02
        /// </summary>
        public string Custom02 { get; set; }
        /// <summary>
        /// Gets or sets the custom03
        /// </summary>
        public string Custom03 { get; set; }
        /// <summary>
        /// Gets or sets a value indicating use the default payment methods only 
        /// </summary>
        public bool UseDefaultPaymentMethodOnly { get; set; }

        /// <summary>
        /// Create new instance of <see cref="RecurringSchedule"/> with values from <see cref="RecurringScheduleDto"/>
        /// </summary>
        /// <param name="scheduleDto">Data transfer object from server, to produce instance of <see cref="RecurringSchedule"/></param>
        public static RecurringSchedule MapFromDto(BelviLix.Mobile.Data.Dto.RecurringScheduleDto scheduleDto)
        {
            // Each enum-like string is converted through its own extension, so unknown server
            // values become that converter's fallback rather than failing here.
            RecurringSchedule schedule = new RecurringSchedule();
            schedule.AfterMaxRetriesAction = AfterMaxRetriesActionTypeExtension.ConvertAfterMaxRetriesActionType(scheduleDto.AfterMaxRetriesAction);
            schedule.AllowInitialTransactionToDecline = scheduleDto.AllowInitialTransactionToDecline;
            // Amount is decimal on the server side and double here, so values that double cannot
            // hold exactly may drift slightly when sent back.
            schedule.Amount = (double)scheduleDto.Amount;
            schedule.BillCompany = scheduleDto.BillCompany;
            schedule.BillFirstName = scheduleDto.BillFirstName;
            schedule.BillingMiddleName = scheduleDto.BillMiddleName;
            schedule.BillLastName = scheduleDto.BillLastName;
            // The calendar culture must be converted before either date is parsed, because both
            // parses use it.
            schedule.CalendarCulture = CalendarExtension.ConvertCalendarType(scheduleDto.CalendarCulture);
            schedule.CreatedDate = scheduleDto.CreatedDate;
            schedule.Custom01 = scheduleDto.Custom01;
            schedule.Custom02 = scheduleDto.Custom02;
            schedule.Custom03 = scheduleDto.Custom03;
            schedule.CustomerNumber = scheduleDto.CustomerNumber;
            schedule.CustReceipt = scheduleDto.CustReceipt;
            schedule.CustomerId = scheduleDto.CustomerId;
            schedule.DaysBetweenRetries = scheduleDto.DaysBetweenRetries;
            schedule.Description = scheduleDto.Description;
            schedule.Email = scheduleDto.Email;
            // An end date that is missing or unparseable becomes null, which reads as an
            // open-ended schedule.
            if (CalendarExtension.TryParse(scheduleDto.EndDate, DateExtension.Dateformats, schedule.CalendarCulture, out DateTime endDateResult))
                schedule.EndDate = endDateResult;
            else
                schedule.EndDate = null;
            schedule.FailedTransactionRetryTimes = scheduleDto.FailedTransactionRetryTimes;            
            schedule.InitialRunTime = scheduleDto.InitialRunTime;
            schedule.IntervalType = IntervalTypeExtension.ConvertIntervalType(scheduleDto.IntervalType);
            schedule.IntervalCount = scheduleDto.IntervalCount;
            schedule.Invoice = scheduleDto.Invoice;
            schedule.IsActive = scheduleDto.IsActive;
            schedule.IsDeleted = scheduleDto.IsDeleted;
            schedule.LastProjectedPaymentDate = scheduleDto.LastProjectedPaymentDate;
            schedule.LastRunTime = scheduleDto.LastRunTime;
            schedule.LastTransactionError = scheduleDto.LastTransactionError;
            schedule.LastTransactionStatus = ScheduleLastTransactionStatusExtension.ConvertStatus(scheduleDto.LastTransactionStatus);
            schedule.NextScheduledRunTime = scheduleDto.NextScheduledRunTime;
            schedule.PaymentsProcessed = scheduleDto.PaymentsProcessed;
            schedule.PONumber = scheduleDto.PONumber;
            schedule.Revision = scheduleDto.Revision;
            schedule.ScheduleId = scheduleDto.ScheduleId;
            schedule.ScheduleName = scheduleDto.ScheduleName;
            schedule.SkipSaturdayAndHolidays = scheduleDto.SkipSaturdayAndHolidays;
            // If the start date fails to parse, StartDate keeps its default DateTime.MinValue
            // instead of failing.
            if(CalendarExtension.TryParse(scheduleDto.StartDate, DateExtension.Dateformats, schedule.CalendarCulture, out DateTime startDate))
                schedule.StartDate = startDate;
            // The rule and the payment-method flag are read back, so saving the schedule again
            // sends what the server holds.
            if (scheduleDto.ScheduleRule != null)
                schedule.ScheduleRule = new ScheduleRule
                {
                    DayOfMonth = scheduleDto.ScheduleRule.DayOfMonth,
                    DayOfWeek = scheduleDto.ScheduleRule.DayOfWeek,
                    MonthOfYear = scheduleDto.ScheduleRule.MonthOfYear,
                    N = scheduleDto.ScheduleRule.N,
                    NthOfType = Enum.TryParse(scheduleDto.ScheduleRule.NthOfType, out NthOfType nthOfType) ? nthOfType : NthOfType.None,
                    RuleType = Enum.TryParse(scheduleDto.ScheduleRule.RuleType, out RuleType ruleType) ? ruleType : RuleType.Nth
                };
            schedule.UseDefaultPaymentMethodOnly = scheduleDto.UseDefaultPaymentMethodOnly;
            schedule.TotalPayments = scheduleDto.TotalPayments;
            schedule.UseDefaultCardOnly = scheduleDto.UseDefaultCardOnly;
            return schedule;
        }
        /// <summary>
        /// Map to DTO instance of <see cref="RecurringSchedule"/>
        /// </summary>
        /// <param name="recurringSchedule">Recurring schedule to map to DTO</param>
        public static RecurringScheduleDto MapToDto(RecurringSchedule recurringSchedule)
        {
            // Only the fields the server accepts on save are sent; status, run times, billing
            // names and deletion flags are not written.
            RecurringScheduleDto recurringScheduleDto = new RecurringScheduleDto();
            recurringScheduleDto.Revision = recurringSchedule.Revision;
            recurringScheduleDto.ScheduleId = recurringSchedule.ScheduleId;
            recurringScheduleDto.TotalPayments = recurringSchedule.TotalPayments;
            recurringScheduleDto.Description = recurringSchedule.Description;
            recurringScheduleDto.Invoice = recurringSchedule.Invoice;
            recurringScheduleDto.PONumber = recurringSchedule.PONumber;
            recurringScheduleDto.ScheduleName = recurringSchedule.ScheduleName;
            recurringScheduleDto.FailedTransactionRetryTimes = recurringSchedule.FailedTransactionRetryTimes;
            recurringScheduleDto.DaysBetweenRetries = recurringSchedule.DaysBetweenRetries;
            recurringScheduleDto.SkipSaturdayAndHolidays = recurringSchedule.SkipSaturdayAndHolidays;
            recurringScheduleDto.CustReceipt = recurringSchedule.CustReceipt;
            // Enum names are sent as their C# identifiers, so renaming an enum member changes the
            // wire value.
            recurringScheduleDto.CalendarCulture = recurringSchedule.CalendarCulture.ToString();
            recurringScheduleDto.UseDefaultPaymentMethodOnly = recurringSchedule.UseDefaultPaymentMethodOnly;
            recurringScheduleDto.ScheduleRule = Domain.Models.ScheduleRule.MapToDto(recurringSchedule.ScheduleRule);
            recurringScheduleDto.Amount = (decimal)recurringSchedule.Amount;
            recurringScheduleDto.CustomerId = recurringSchedule.CustomerId;
            recurringScheduleDto.IntervalCount = recurringSchedule.IntervalCount;
            // IntervalType.None is sent as null instead of the string "None".
            recurringScheduleDto.IntervalType = (recurringSchedule.IntervalType != IntervalType.None) ? recurringSchedule.IntervalType.ToString() : null;
            // Dates go out as yyyy-MM-dd in the schedule's own calendar; for example, 2024-03-05
            // becomes "2024-03-05" under a Gregorian culture.
            recurringScheduleDto.StartDate = CalendarExtension.DateToString(recurringSchedule.StartDate, "yyyy-MM-dd", recurringSchedule.CalendarCulture);
            if (recurringSchedule.EndDate.HasValue)
                recurringScheduleDto.EndDate = CalendarExtension.DateToString(recurringSchedule.EndDate.Value, "yyyy-MM-dd", recurringSchedule.CalendarCulture);
            else
                recurringScheduleDto.EndDate = null;
            recurringScheduleDto.AfterMaxRetriesAction = AfterMaxRetriesActionTypeExtension.MapToDto(recurringSchedule.AfterMaxRetriesAction);
            recurringScheduleDto.Custom01 = recurringSchedule.Custom01;
            recurringScheduleDto.Custom02 = recurringSchedule.Custom02;
            recurringScheduleDto.Custom03 = recurringSchedule.Custom03;
            return recurringScheduleDto;
        }
    }
}
