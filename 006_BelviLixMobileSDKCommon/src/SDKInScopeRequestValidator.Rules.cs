using System.Collections.Generic;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>The other half: an in-scope request is checked by the base rules alone.</summary>
    public partial class SDKInScopeRequestValidator
    {
        public SDKInScopeRequestValidator(ISDKBaseRequest request) : base(request)
        {
        }

        protected override bool GetValidation(ISDKBaseRequest request) => true;

        protected override void GetValidationErrors(ref ISDKBaseRequest request, ref List<string> errorBucket)
        {
        }
    }
}
