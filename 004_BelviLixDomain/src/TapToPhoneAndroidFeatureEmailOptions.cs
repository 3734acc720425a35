using BelviLix.Common;
using BelviLix.Domain.Services;
using BelviLix.Domain.Transactions;

namespace BelviLix.Domain
{
    public class TapToPhoneAndroidFeatureEmailOptions: IEmailBaseOptions
    {
    }
}
