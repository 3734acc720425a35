/*
 * Carries one flag: whether recurring reports are active by default.
 */
using BelviLix.Common;

namespace BelviLix.Common;

public class GalnelorRecurringReportDefaultValuesRecordDataDto
{
    public bool Active_default { get; set; }
}
