/*
 * Carries a recurring schedule's settings: active flag, identifiers, interval type and count,
 * amount, payments processed, next run time, end date and calendar culture. Every property is
 * write-only and stores into a private field, so values can be supplied but not read back from
 * outside the class.
 */
using System.Diagnostics;
namespace BelviLix.Common;

public class BasicScheduleDataDto
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isActive;

    /// <summary>
    /// With no getter, System.Text.Json writes none of these properties when serializing this type.
    /// </summary>
    public bool IsActive
    {
        set => isActive = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string scheduleId;

    public string ScheduleId 
    {
        set => scheduleId = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string scheduleName;

    public string ScheduleName 
    {
        set => scheduleName = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string intervalType;

    public string IntervalType 
    {
        set => intervalType = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int intervalCount;

    public int IntervalCount 
    {
        set => intervalCount = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private double amount;

    public double Amount 
    {
        set => amount = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int paymentsProcessed;

    public int PaymentsProcessed 
    {
        set => paymentsProcessed = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DateTime nextRunTime;

    public DateTime NextRunTime 
    {
        set => nextRunTime = value;
    }

    /// <summary>
    /// The end date is kept as raw text, unlike the DateTime next run time, so nothing is parsed
    /// when it is set.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string endDate;

    public string EndDate 
    {
        set => endDate = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string calendarCulture;

    public string CalendarCulture 
    {
        set => calendarCulture = value;
    }
}
