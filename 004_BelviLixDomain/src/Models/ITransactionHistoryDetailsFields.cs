namespace BelviLix.Domain.Models
{
    /// <summary>
    /// The fields a transaction-details report request names.
    /// </summary>
    public interface ITransactionHistoryDetailsFields
    {
        string xRefNum { get; }
        string xFields { get; }
    }
}
