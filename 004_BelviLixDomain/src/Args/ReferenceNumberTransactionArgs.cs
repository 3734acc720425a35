/*
 * Transaction arguments that add a reference number to the shared base fields.
 */
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Args;
namespace BelviLix.Domain.Args
{
    public class ReferenceNumberTransactionArgs : TransactionBaseArgs, IReferenceNumberTransactionArgs
    {
        public string ReferenceNumber { get; set; }
    }
}
