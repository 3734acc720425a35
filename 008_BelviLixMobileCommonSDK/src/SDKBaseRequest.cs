/*
 * Holds the state shared by SDK requests: a command string, a validity flag, error and warning
 * lists and transaction arguments, set mostly through write-only properties.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.Common.SDK
{
    public class SDKBaseRequest : ISDKBaseRequest
    {
        readonly string _xCommand = "";
        bool _isValid = false;
        /// <summary>
        /// Starts as an empty array rather than null, so the lists hold no entries until a setter
        /// replaces them.
        /// </summary>
        string[] _validationErrors = [];
        string[] _validationWarnings = [];
        ISDKTransactionArgs _transactionArgs;

        /// <summary>
        /// The only readable member; every other property here has a setter only.
        /// </summary>
        public string xCommand => _xCommand;

        public bool IsValid { set => _isValid = value; }

        public string[] ValidationErrors { set => _validationErrors = value; }

        public string[] ValidationWarnings { set => _validationWarnings = value; }

        public ISDKTransactionArgs transactionArgs { set => _transactionArgs = value; }

        public SDKBaseRequest(ISDKTransactionArgs transactionArgs)
        {
            
        }
    }
}
