using BelviLix.Common;
using BelviLix.Domain.Services;
using BelviLix.Domain.Transactions;

namespace BelviLix.Domain
{
    public class TapToPhoneAndroidFeatureEmailOptions: IEmailBaseOptions
    {
        /// <summary>
        /// The mail about the Android tap-to-phone feature has no fields of its own.
        /// </summary>
        public string GetTemplateId() => Mobile.Data.EmailTemplates.TapToPhoneAndroidFeature;

        /// <summary>
        /// A new empty params object is returned on every call, never null.
        /// </summary>
        public IEmailBaseTemplateParams GetTemplateParams() => new EmptyEmailTemplateParams();
    }
}
