/*
 * Declares the shipping-address and phone properties of a transaction history record, each with an
 * xShip-prefixed wire name set through JsonProperty. Alongside the billing and core field
 * interfaces, it is one group of fields that an implementing type can combine. Unlike the billing
 * group, it has no email field.
 */
using Newtonsoft.Json;

namespace BelviLix.Mobile.Data
{
    public interface IHistoryResponseRequestShippingFields
    {
        [JsonProperty("xShipFirstName")]
        string ShipFirstName { set; get; }

        [JsonProperty("xShipMiddleName")]
        string ShipMiddleName { set; get; }

        [JsonProperty("xShipLastName")]
        string ShipLastName { set; get; }

        [JsonProperty("xShipCompany")]
        string ShipCompany { set; get; }

        [JsonProperty("xShipStreet")]
        string ShipStreet { set; get; }

        [JsonProperty("xShipCity")]
        string ShipCity { set; get; }

        [JsonProperty("xShipZip")]
        string ShipZip { set; get; }

        [JsonProperty("xShipState")]
        string ShipState { set; get; }

        [JsonProperty("xShipCountry")]
        string ShipCountry { set; get; }

        [JsonProperty("xShipPhone")]
        string ShipPhone { set; get; }
    }
}
