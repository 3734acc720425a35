using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Common;

public class RecurringScheduleResult : BaseResponse, IRecurringScheduleDto
{
    public int Revision { get; set; }

    public string ScheduleId { get; set; }

    public string ScheduleName { get; set; }

    public string CustomerId { get; set; }

    public string PaymentMethodId { get; set; }

    public bool IsDeleted { get; set; }

    public bool UseDefaultCardOnly { get; set; }

    public int FailedTransactionRetryTimes { get; set; }

    public int DaysBetweenRetries { get; set; }

    public ScheduleRuleDto ScheduleRule { get; set; }

    public string StartDate { get; set; }

    public string EndDate { get; set; }

    public bool AllowInitialTransactionToDecline { get; set; }

    public string Description { get; set; }

    public decimal Amount { get; set; }

    public int? TotalPayments { get; set; }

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

#if COMMON_REPEATED_DEFINITIONS // the three classes again, as in 003's UpcomingPaymentDatesResult.cs and ScheduleReportSettingDto.cs (built): one copy
public class UpcomingPaymentDatesResult : BaseResponse
{
    public IEnumerable<string> UpcomingPaymentDates { get; set; }
}

public class RecurringScheduleUpcomingPaymentDateDto
{
    public string SoftwareName { get; }
    public string SoftwareVersion { get; }

    public string CalendarCulture { get; set; }

	public string ScheduleId { get; set; }

	public int NumberOfPayments { get; set; }
}

public class ScheduleReportSettingDto
{
    public bool ShowDetails { get; set; }

    public string Enabled { get; set; }

    public List<string> EmailAddresses { get; set; }
}
#endif

public class ScheduleRuleDto
{
    public string RuleType { get; set; }

    public int DayOfWeek { get; set; }

    public int DayOfMonth { get; set; }

    public int MonthOfYear { get; set; }

    public int N { get; set; }

    public string NthOfType { get; set; }
}
