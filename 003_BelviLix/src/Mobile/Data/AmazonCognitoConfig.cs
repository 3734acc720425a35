using Amazon;

namespace BelviLix.Mobile.Data
{
    public static class AmazonCognitoConfig
    {
        /// <summary>
        /// These are the user pool identifiers used for sign-in. The region must match the pool's
        /// own region.
        /// </summary>
        public const string UserPoolId = "YOUR_USER_POOL_ID";
        public const string UserPoolClientId = "YOUR_USER_POOL_CLIENT_ID";
        public static readonly RegionEndpoint Region = RegionEndpoint.USWest2;
    }
}
