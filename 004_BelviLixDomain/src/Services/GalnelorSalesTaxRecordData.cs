/*
 * Holds a merchant's sales tax settings (enabled, rate, and whether the tax may be overridden or
 * excluded) and moves them between their DTO and a flat string map. It also exposes read-only
 * views for the transaction total. A null DTO leaves everything false or zero, matching
 * GetDefaultData. ConvertDataToDictionary writes only true flags and a rate above zero.
 */
using System.Collections.Generic;
using System.Globalization;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorSalesTaxRecordData : IDataDictionaryConverter
    {
        public bool AllowExclude { get; set; }
        public bool AllowOverride { get; set; }
        public bool EnableSalesTax { get; set; }
        public double SalesTaxPercentage { get; set; }

        /// <summary>
        /// The settings as the new-transaction total reads them: the rate, whether the tax shows, and whether its amount
        /// may be edited (up to the tax at the rate).
        /// </summary>
        public double CalculatedAmount => SalesTaxPercentage;
        public bool ShowTax => EnableSalesTax;
        public bool Editable => AllowOverride;
        /// <summary>
        /// Always the opposite of Editable: true exactly when AllowOverride is false.
        /// </summary>
        public bool SenderOption => !AllowOverride;
        public double MaxAmount => SalesTaxPercentage;

        public static GalnelorSalesTaxRecordData FromDto(GalnelorSalesTaxRecordDataDto dataDto)
        {
            var data = new GalnelorSalesTaxRecordData();

            if (dataDto != null)
            {
                data.AllowExclude = dataDto.Allow_exclude;
                data.AllowOverride = dataDto.Allow_override;
                data.EnableSalesTax = dataDto.Enable_sales_tax;
                data.SalesTaxPercentage = dataDto.Sales_tax_percentage;
            }

            return data;
        }

        public static GalnelorSalesTaxRecordData GetDefaultData()
        {
            var data = new GalnelorSalesTaxRecordData();

            data.AllowExclude = false;
            data.AllowOverride = false;
            data.EnableSalesTax = false;
            data.SalesTaxPercentage = 0;

            return data;
        }

        public Dictionary<string, string> ConvertDataToDictionary()
        {
            var dic = new Dictionary<string, string>();

            // As in the other record types, each false flag is left out of the map entirely, so an
            // empty map means all settings are off.
            if (AllowExclude)
            {
                dic.Add("Allow_exclude".ToLowerInvariant(), AllowExclude.ToString().ToLowerInvariant());
            }

            if (AllowOverride)
            {
                dic.Add("Allow_override".ToLowerInvariant(), AllowOverride.ToString().ToLowerInvariant());
            }

            if (EnableSalesTax)
            {
                dic.Add("Enable_sales_tax".ToLowerInvariant(), EnableSalesTax.ToString().ToLowerInvariant());
            }

            if (SalesTaxPercentage > 0)
            {
                // The percentage is formatted with the invariant culture, so 8.25 comes out as
                // "8.25" under every locale.
                dic.Add("Sales_tax_percentage".ToLowerInvariant(), SalesTaxPercentage.ToString(CultureInfo.InvariantCulture).ToLowerInvariant());
            }

            return dic;
        }
    }
}
