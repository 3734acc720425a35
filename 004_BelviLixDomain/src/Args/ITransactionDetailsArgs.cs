/*
 * Holds the invoice, PO number and description attached to a transaction.
 */
namespace BelviLix.Domain.Args
{
    public interface ITransactionDetailsArgs
    {
        string Invoice { get; set; }
        string PoNumber { get; set; }
        string Description { get; set; }
    }
}
