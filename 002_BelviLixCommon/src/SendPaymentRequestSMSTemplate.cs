/*
 * Holds the Dba and payment site name values that fill a payment-request SMS template; both are
 * write-only and null until assigned.
 */
namespace BelviLix.Common
{
    public class SendPaymentRequestSMSTemplate
    {

        #region Fields

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string  _dba;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _paymentSiteName;

        #endregion

        #region Properties

        public string Dba
        {
            set
            {
                _dba = value;
            }
        }

        public string PaymentSiteName
        {
            set
            {
                _paymentSiteName = value;
            }
        }

        #endregion
    }
}
