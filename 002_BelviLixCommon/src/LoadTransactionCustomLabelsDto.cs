/*
 * Response for loading transaction custom labels: the inherited base response fields plus a
 * LoadTransactionCustomLabelsDtoData payload.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Common;

namespace BelviLix.Common;

public class LoadTransactionCustomLabelsDto : GalnelorRecordBaseResponseDto
{
    public LoadTransactionCustomLabelsDtoData Data { get; set; }
}
