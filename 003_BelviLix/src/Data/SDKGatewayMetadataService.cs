/*
 * Implements IGatewayMetadataService with get-only software name and version properties and a
 * constructor that does no setup.
 */
using BelviLix.Common;

namespace BelviLix.Data
{
    public class SDKGatewayMetadataService : IGatewayMetadataService
    {
        public SDKGatewayMetadataService()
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
