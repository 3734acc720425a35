using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// SMS receipt: template name, recipient and receipt values.
    /// </summary>
    public class SendSMSReceiptModel
    {
        string templateName;
        string to;
        SendSMSReceiptTemplate template;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SendSMSReceiptModel() { }

        public string TemplateName { [MethodImpl(MethodImplOptions.NoInlining)]set { templateName = value; } }
        public string To { [MethodImpl(MethodImplOptions.NoInlining)]set { to = value; } }
        /// <summary>
        /// Null until set.
        /// </summary>
        public SendSMSReceiptTemplate Template { [MethodImpl(MethodImplOptions.NoInlining)]set { template = value; } }
    }
}
