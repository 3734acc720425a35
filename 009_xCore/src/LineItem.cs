/*
 * Describes one line item for JSON exchange. Each JsonProperty attribute ties a property to its
 * lowercase "x"-prefixed key, and the setters store values in private fields for Json.NET to fill
 * on deserialization.
 */
using Newtonsoft.Json;
namespace xCore
{
    public class LineItem
    {
        private string _Description;
        private string _UPC;
        private decimal _Quantity;
        private string _Unit;
        private decimal _UnitPrice;
        private string _CategoryCode;
        private string _SubcategoryCode;

        [JsonProperty("xdescription")]
        public string Description
        {
            set => _Description = value;
        }

        [JsonProperty("xupc")]
        public string UPC
        {
            set => _UPC = value;
        }

        /// <summary>
        /// Quantity is decimal, so fractional amounts such as 1.5 are kept without rounding.
        /// </summary>
        [JsonProperty("xqty")]
        public decimal Quantity
        {
            set => _Quantity = value;
        }

        [JsonProperty("xunit")]
        public string Unit
        {
            set => _Unit = value;
        }

        [JsonProperty("xunitprice")]
        public decimal UnitPrice
        {
            set => _UnitPrice = value;
        }

        [JsonProperty("xcategorycode")]
        public string CategoryCode
        {
            set => _CategoryCode = value;
        }

        /// <summary>
        /// The key is "xsubcategory", not "xsubcategorycode", so payloads must use that exact name.
        /// </summary>
        [JsonProperty("xsubcategory")]
        public string SubcategoryCode
        {
            set => _SubcategoryCode = value;
        }
    }
}
