/*
 * Fields an adjust request may change: description, order id and the first three custom fields.
 */
namespace BelviLix
{
    public interface IAdjustTransactionArgs
    {
        string Description { get; set; }
        string OrderId { get; set; }
        string Custom01 { get; set; }
        string Custom02 { get; set; }
        string Custom03 { get; set; }
    }
}
