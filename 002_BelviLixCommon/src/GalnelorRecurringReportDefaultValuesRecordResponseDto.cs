/*
 * Recurring report defaults response: the inherited base response fields plus the default-active
 * payload.
 */
using BelviLix.Common;

namespace BelviLix.Common;

public class GalnelorRecurringReportDefaultValuesRecordResponseDto : GalnelorRecordBaseResponseDto
{
    public GalnelorRecurringReportDefaultValuesRecordDataDto Data { get; set; }
}
