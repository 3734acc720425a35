/*
 * Device configuration response: the inherited base response fields plus a data payload holding
 * the devices string.
 */
using BelviLix.Common;
using BelviLix.Mobile.Common.Data.Dto.GalneLor;

namespace BelviLix.Common;

public class GalnelorDeviceConfigurationRecordResponseDto : GalnelorRecordBaseResponseDto
{
    public GalnelorDeviceConfigurationRecordDataDto Data { get; set; }
}
