/*
 * Tip settings response: the inherited base response fields plus a tip settings payload.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Common;

namespace BelviLix.Common;

public class GalnelorTipRecordResponseDto : GalnelorRecordBaseResponseDto
{
    public GalnelorTipRecordDataDto Data { get; set; }
}
