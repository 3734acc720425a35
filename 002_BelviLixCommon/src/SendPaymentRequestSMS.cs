/*
 * Holds the parts of an outgoing payment-request SMS: the template name, the recipient and the
 * template values. All three are write-only and stay null until set.
 */
namespace BelviLix.Common
{
    public class SendPaymentRequestSMS
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _templateName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _to;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SendPaymentRequestSMSTemplate _template;

        public string TemplateName
        {
            set
            {
                _templateName = value;
            }
        }

        public string To
        {
            set
            {
                _to = value;
            }
        }

        public SendPaymentRequestSMSTemplate Template
        {
            set
            {
                _template = value;
            }
        }
    }
}
