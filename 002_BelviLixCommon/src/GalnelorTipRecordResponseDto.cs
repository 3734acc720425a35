using BelviLix.Common;
using BelviLix.Mobile.Common.Data.Dto.GalneLor;

namespace BelviLix.Common;

public class GalnelorTipRecordResponseDto : GalnelorRecordBaseResponseDto
{
    public GalnelorTipRecordDataDto Data { get; set; }
}
