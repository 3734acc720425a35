/*
 * Holds a batch report response: counts, extra data and BatchDto rows, all set-only, plus an
 * IsFundedReport flag computed from the stored rows.
 */
using System.Diagnostics;
namespace BelviLix.Common;

public class BatchResponseDto : BaseDto
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int reportingMaxTransactions;

    public int xReportingMaxTransactions
    {
        set => reportingMaxTransactions = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string additionalData;

    public string xAdditionalData
    {
        set => additionalData = value;
    }

    /// <summary>
    /// True only when rows were set and every row has non-null Additional text lacking the
    /// substring; an empty list gives true, unset rows give false, and one row with null Additional
    /// or with the text gives false.
    /// </summary>
    public bool IsFundedReport =>
        reportData?.All(p => !p.Additional?.Contains("HasOriginalTransaction\":false") ?? false) ?? false;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int recordsReturned;

    public int xRecordsReturned
    {
        set => recordsReturned = value;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private IEnumerable<BatchDto> reportData;

    public IEnumerable<BatchDto>? xReportData
    {
        set => reportData = value;
    }
}
