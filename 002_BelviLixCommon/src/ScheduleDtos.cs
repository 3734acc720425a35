using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Common;

public class RecurringScheduleResult : BaseResponse, IRecurringScheduleDto
{
    public int Revision { set; private get; }

    public string ScheduleId { set; private get; }

    public string ScheduleName { set; private get; }

    public string CustomerId { set; private get; }

    public string PaymentMethodId { set; private get; }

    public bool IsDeleted { set; private get; }

    public bool UseDefaultCardOnly { set; private get; }

    public int FailedTransactionRetryTimes { set; private get; }

    public int DaysBetweenRetries { set; private get; }

    public ScheduleRuleDto ScheduleRule { set; private get; }

    public string StartDate { set; private get; }

    public string EndDate { set; private get; }

    public bool AllowInitialTransactionToDecline { set; private get; }

    public string Description { set; private get; }

    public decimal Amount { set; private get; }

    public int? TotalPayments { set; private get; }

    public int PaymentsProcessed { set; private get; }

    public bool SkipSaturdayAndHolidays { set; private get; }

    public string IntervalType { set; private get; }

    public int IntervalCount { set; private get; }

    public string LastTransactionStatus { set; private get; }

    public string LastTransactionError { set; private get; }

    public string LastProjectedPaymentDate { set; private get; }

    public string Invoice { set; private get; }

    public string PONumber { set; private get; }

    public bool CustReceipt { set; private get; }

    public DateTime NextScheduledRunTime { set; private get; }

    public string InitialRunTime { set; private get; }

    public string LastRunTime { set; private get; }

    public bool IsActive { set; private get; }

    public string CalendarCulture { set; private get; }

    public string CreatedDate { set; private get; }

    public string CustomerNumber { set; private get; }

    public string Email { set; private get; }

    public string BillFirstName { set; private get; }

    public string BillMiddleName { set; private get; }

    public string BillLastName { set; private get; }

    public string BillCompany { set; private get; }

    public string AfterMaxRetriesAction { set; private get; }

    public string Custom01 { set; private get; }

    public string Custom02 { set; private get; }

    public string Custom03 { set; private get; }

    public bool UseDefaultPaymentMethodOnly { set; private get; }
}

#if COMMON_REPEATED_DEFINITIONS // the three classes again, as in 003's UpcomingPaymentDatesResult.cs and ScheduleReportSettingDto.cs (built): one copy
public class UpcomingPaymentDatesResult : BaseResponse
{
    public IEnumerable<string> UpcomingPaymentDates { set; private get; }
}

public class RecurringScheduleUpcomingPaymentDateDto
{
    public string SoftwareName { get; }
    public string SoftwareVersion { get; }

    public string CalendarCulture { set; private get; }

	public string ScheduleId { set; private get; }

	public int NumberOfPayments { set; private get; }
}

public class ScheduleReportSettingDto
{
    public bool ShowDetails { set; private get; }

    public string Enabled { set; private get; }

    public List<string> EmailAddresses { set; private get; }
}
#endif

public class ScheduleRuleDto
{
    public string RuleType { set; private get; }

    public int DayOfWeek { set; private get; }

    public int DayOfMonth { set; private get; }

    public int MonthOfYear { set; private get; }

    public int N { set; private get; }

    public string NthOfType { set; private get; }
}
