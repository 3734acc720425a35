/*
 * Declares a partial IAmazonCognitoTokenProvider implementation whose parameterless constructor
 * does no setup.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.Data.Amazon
{
	public partial class SDKMockAmazonCognitoTokenProvider : IAmazonCognitoTokenProvider
	{
        public SDKMockAmazonCognitoTokenProvider()
        {

        }
    }
}
