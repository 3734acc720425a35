/*
 * Declares the billing-address and contact properties of a transaction history record.
 * JsonProperty gives each property its x-prefixed wire name for Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace BelviLix.Mobile.Data
{
    public interface IHistoryResponseRequestBillingFields
    {
        [JsonProperty("xBillFirstName")]
        string BillFirstName { get; set; }

        [JsonProperty("xBillMiddleName")]
        string BillMiddleName { get; set; }

        [JsonProperty("xBillLastName")]
        string BillLastName { get; set; }

        [JsonProperty("xBillCompany")]
        string BillCompany { get; set; }

        [JsonProperty("xBillStreet")]
        string BillStreet { get; set; }

        [JsonProperty("xBillCity")]
        string BillCity { get; set; }

        [JsonProperty("xBillZip")]
        string BillZip { get; set; }

        [JsonProperty("xBillState")]
        string BillState { get; set; }

        [JsonProperty("xBillCountry")]
        string BillCountry { get; set; }

        [JsonProperty("xBillPhone")]
        string BillPhone { get; set; }

        /// <summary>
        /// BillEmail maps to xEmail, without the xBill prefix that the other names carry.
        /// </summary>
        [JsonProperty("xEmail")]
        string BillEmail { get; set; }
    }
}
