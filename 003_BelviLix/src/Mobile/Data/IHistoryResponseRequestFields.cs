/*
 * A read-only view of the billing, shipping, card and description details a history record may
 * carry. Every value is a string, and SingleTransactionHistory implements it.
 */
namespace BelviLix.Mobile.Data
{
    public interface IHistoryResponseRequestFields
    {
        string BillFirstName { get; }
        string BillMiddleName { get; }
        string BillLastName { get; }
        string ShipFirstName { get; }
        string ShipMiddleName { get; }
        string ShipLastName { get; }
        string CardType { get; }
        string BillCompany { get; }
        string BillStreet { get; }
        string BillCity { get; }
        string BillZip { get; }
        string BillState { get; }
        string BillCountry { get; }
        string BillPhone { get; }
        string ShipCompany { get; }
        string ShipStreet { get; }
        string ShipCity { get; }
        string ShipZip { get; }
        string ShipState { get; }
        string ShipCountry { get; }
        string ShipPhone { get; }
        /// <summary>
        /// Exp is a plain string like the rest, so this contract enforces no expiry format.
        /// </summary>
        string Exp { get; }
        string Description { get; }
        string PONumber { get; }
        string BillEmail { get; }
        string ResponseAVSCode { get; }
        string ResponseBatch { get; }
    }
}
