/*
 * Builds a device-configuration record response from its transfer object, or an empty one.
 */
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorDeviceConfigurationRecordResponse : GalnelorRecordBaseResponse<GalnelorDeviceConfigurationRecordData>
    {
        /// <summary>
        /// Revision is NewRevision when set, else Revision, else 0: NewRevision null and Revision 7
        /// give 7.
        /// </summary>
        public GalnelorDeviceConfigurationRecordResponse(GalnelorDeviceConfigurationRecordResponseDto responseDto) : base(responseDto.Result,
                responseDto.RefNum, responseDto.Error, responseDto.NewRevision.HasValue ? responseDto.NewRevision.Value : responseDto.Revision ?? 0,
                GalnelorDeviceConfigurationRecordData.FromDto(responseDto.Data))
        {
        }

        /// <summary>
        /// Starts with new empty data and no transfer object.
        /// </summary>
        public GalnelorDeviceConfigurationRecordResponse() : base(new GalnelorDeviceConfigurationRecordData())
        {
        }
    }
}
