/*
 * Write-only holder for one balance entry. Each public property has only a setter that stores into
 * a private field, so Json.NET can fill it by property name, but no property reads the values
 * back.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace xCore
{
    public class EwicBalance
    {
        private string _CategoryCode;
        private string _SubCategoryCode;
        private int _RemainingBalance;
        private string _Description;
        private string _UnitOfMeasure;
        public string CategoryCode
        {
            set
            {
                _CategoryCode = value;
            }
        }
        public string SubCategoryCode
        {
            set
            {
                _SubCategoryCode = value;
            }
        }
        public int RemainingBalance
        {
            set
            {
                _RemainingBalance = value;
            }
        }
        public string Description
        {
            set
            {
                _Description = value;
            }
        }
        public string UnitOfMeasure
        {
            set
            {
                _UnitOfMeasure = value;
            }
        }
        [JsonIgnore]
        public decimal RemainingBalanceDecimal
        {
            set
            {
                // The explicit decimal-to-int cast truncates toward zero, so 12.9 becomes 12 and
                // -3.7 becomes -3. A value beyond the int range throws OverflowException, and
                // JsonIgnore keeps the serializer off this setter.
                _RemainingBalance = (int)value;
            }
        }
    }
}
