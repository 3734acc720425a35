using System.Collections.Generic;

namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>The other half: an out-of-scope (visual) request is checked by the base rules alone.</summary>
    public partial class SDKOutOfScopeRequestValidator
    {
        public SDKOutOfScopeRequestValidator(ISDKVisualRequest request) : base(request)
        {
        }

        protected override bool GetValidation(ISDKVisualRequest request) => true;

        protected override void GetValidationErrors(ref ISDKVisualRequest request, ref List<string> errorBucket)
        {
        }
    }
}
