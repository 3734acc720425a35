using BelviLix.Common;

namespace BelviLix.Mobile.Data.Amazon
{
	public class SDKMockAmazonCognitoTokenProvider : IAmazonCognitoTokenProvider
	{
        public SDKMockAmazonCognitoTokenProvider()
        {

        }
    }
}
