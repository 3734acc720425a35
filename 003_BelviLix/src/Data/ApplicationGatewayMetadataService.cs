/*
 * Exposes gateway metadata through IGatewayMetadataService as two get-only properties, a software
 * name and a version, with an empty constructor.
 */
using BelviLix.Common;

namespace BelviLix.Data
{
    public class ApplicationGatewayMetadataService : IGatewayMetadataService
    {
        public ApplicationGatewayMetadataService()
        {

        }

        public string xSoftwareName
        {
            get;
        }

        public string xVersion
        {
            get;
        }
    }
}
