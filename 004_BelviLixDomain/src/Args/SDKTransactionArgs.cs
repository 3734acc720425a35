/*
 * Holds an SDK request's card or reference number, its device and its reader state on top of the
 * shared transaction fields.
 */
using BelviLix.Common;

namespace BelviLix.Domain.Args
{
    public class SDKTransactionArgs : TransactionBaseArgs, ISDKTransactionArgs
    {
        public string CardNumber { get; set; }
        public string ReferenceNumber { get; set; }
        public string UserDevice { get; set; }
        public int CardReaderStatus { get; set; }
        public bool HasPinBlock { get; set; }
    }
}
