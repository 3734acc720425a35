/*
 * Fixed user pool identifiers and the AWS region used with them, all static and read-only.
 */
using Amazon;

namespace BelviLix.Mobile.Data
{
    public static class AmazonCognitoConfig
    {
        public const string PoolId = "YOUR_USER_POOL_ID";
        public const string AppClientId = "YOUR_USER_POOL_CLIENT_ID";
        public static readonly RegionEndpoint Region = RegionEndpoint.USWest2;
    }
}
