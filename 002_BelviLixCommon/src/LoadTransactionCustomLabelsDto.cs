using BelviLix.Common;
using BelviLix.Mobile.Common.Data.Dto.GalneLor;

namespace BelviLix.Common;

public class LoadTransactionCustomLabelsDto : GalnelorRecordBaseResponseDto
{
    public LoadTransactionCustomLabelsDtoData Data { get; set; }
}
