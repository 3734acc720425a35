/*
 * Holds a merchant's convenience fee settings (separate card and ACH fee types, percentage and
 * flat amounts, custom keys and on/off flags) and moves them between a DTO and a flat string map.
 * FromDto builds an instance from a possibly null DTO, GetDefaultData builds an all-off instance,
 * and ConvertDataToDictionary turns an instance back into lower-case key/value pairs. The map
 * carries only settings that differ from the off state, so an instance from GetDefaultData turns
 * into an empty map.
 */
using System.Collections.Generic;
using System.Globalization;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Dto.HttpRequest;

namespace BelviLix.Domain.Services
{
    public class GalnelorConvenienceFeesRecordData : IDataDictionaryConverter
    {
        public ConvenienceFeeType CcType { get; set; }
        public double CcPercentageAmount { get; set; }
        public double CcFlatAmount { get; set; }

        public ConvenienceFeeType AchType { get; set; }
        public double AchPercentageAmount { get; set; }
        public double AchFlatAmount { get; set; }

        public string ConvenienceCustomKey { get; set; }
        public string OriginalCustomKey { get; set; }
        public bool EnableConvenienceFee { get; set; }
        public bool ApplyToReccuringSchedule { get; set; }
        public bool AllowExclude { get; set; }
        public bool ConvenienceBeforeSales { get; set; }

        /// <summary>
        /// The card fee as the new-transaction total reads it: its rate and whether it shows.
        /// </summary>
        public double CalculatedAmount => CcPercentageAmount;
        public bool ShowConvenienceFee => EnableConvenienceFee;

        /// <summary>
        /// Copies every DTO field one to one, with the card and ACH types passed through
        /// ConvertConvenienceFeeType. With a null DTO, each field keeps its C# default, so the two
        /// custom keys stay null rather than empty. ConvertDataToDictionary treats null and empty
        /// the same, so both cases give the same map.
        /// </summary>
        public static GalnelorConvenienceFeesRecordData FromDto(GalnelorConvenienceFeesRecordDataDto dataDto)
        {
            var data = new GalnelorConvenienceFeesRecordData();

            if (dataDto != null)
            {
                data.AchFlatAmount = dataDto.Ach_flat_amount;
                data.AchPercentageAmount = dataDto.Ach_percentage_amount;
                data.AchType = dataDto.Ach_type.ConvertConvenienceFeeType();
                data.AllowExclude = dataDto.Allow_exclude;
                data.ApplyToReccuringSchedule = dataDto.Apply_to_reccuring_schedule;
                data.CcFlatAmount = dataDto.Cc_flat_amount;
                data.CcPercentageAmount = dataDto.Cc_percentage_amount;
                data.CcType = dataDto.Cc_type.ConvertConvenienceFeeType();
                data.ConvenienceCustomKey = dataDto.Convenience_custom_key;
                data.EnableConvenienceFee = dataDto.Enable_convenience_fee;
                data.OriginalCustomKey = dataDto.Original_custom_key;
                data.ConvenienceBeforeSales = dataDto.Convenience_before_sales;
            }

            return data;
        }

        /// <summary>
        /// Sets every field explicitly: amounts 0, both types Unknown, flags false and keys empty.
        /// ConvertDataToDictionary skips each of these values, so this instance yields an empty
        /// map.
        /// </summary>
        public static GalnelorConvenienceFeesRecordData GetDefaultData()
        {
            var data = new GalnelorConvenienceFeesRecordData();

            data.AchFlatAmount = 0;
            data.AchPercentageAmount = 0;
            data.AchType = ConvenienceFeeType.Unknown;
            data.AllowExclude = false;
            data.ApplyToReccuringSchedule = false;
            data.CcFlatAmount = 0;
            data.CcPercentageAmount = 0;
            data.CcType = ConvenienceFeeType.Unknown;
            data.ConvenienceCustomKey = string.Empty;
            data.EnableConvenienceFee = false;
            data.OriginalCustomKey = string.Empty;
            data.ConvenienceBeforeSales = false;

            return data;
        }

        /// <summary>
        /// Adds an entry only for an amount above zero, a type other than Unknown, a non-empty key
        /// or a true flag. Zero and negative amounts and false flags are left out and never sent as
        /// "0" or "false". Every key and value is lower-cased. For example, CcPercentageAmount 3
        /// and EnableConvenienceFee true give {"cc_percentage_amount": "3",
        /// "enable_convenience_fee": "true"}.
        /// </summary>
        public Dictionary<string, string> ConvertDataToDictionary()
        {
            var dic = new Dictionary<string, string>();

            if (AchFlatAmount > 0)
            {
                // Amounts are written with the invariant culture, so 2.5 always comes out as
                // "2.5".
                dic.Add("Ach_flat_amount".ToLowerInvariant(), AchFlatAmount.ToString(CultureInfo.InvariantCulture).ToLowerInvariant());
            }

            if (AchPercentageAmount > 0)
            {
                if (AchPercentageAmount > 0)
                {
                    dic.Add("Ach_percentage_amount".ToLowerInvariant(), AchPercentageAmount.ToString(CultureInfo.InvariantCulture).ToLowerInvariant());
                }

            }

            // The type is written as its numeric enum value, not its name.
            if (AchType != ConvenienceFeeType.Unknown)
            {
                dic.Add("Ach_type".ToLowerInvariant(), ((int)AchType).ToString().ToLowerInvariant());
            }

            if (AllowExclude)
            {
                dic.Add("Allow_exclude".ToLowerInvariant(), AllowExclude.ToString().ToLowerInvariant());
            }

            if (ApplyToReccuringSchedule)
            {
                dic.Add("Apply_to_reccuring_schedule".ToLowerInvariant(), ApplyToReccuringSchedule.ToString().ToLowerInvariant());
            }

            if (CcFlatAmount > 0)
            {
                dic.Add("Cc_flat_amount".ToLowerInvariant(), CcFlatAmount.ToString(CultureInfo.InvariantCulture).ToLowerInvariant());
            }

            if (CcPercentageAmount > 0)
            {
                dic.Add("Cc_percentage_amount".ToLowerInvariant(), CcPercentageAmount.ToString(CultureInfo.InvariantCulture).ToLowerInvariant());
            }

            if (CcType != ConvenienceFeeType.Unknown)
            {
                dic.Add("Cc_type".ToLowerInvariant(), ((int)CcType).ToString().ToLowerInvariant());
            }

            // The custom key value is lower-cased too, so "FeeA" is stored as "feea".
            if (!string.IsNullOrEmpty(ConvenienceCustomKey))
            {
                dic.Add("Convenience_custom_key".ToLowerInvariant(), ConvenienceCustomKey.ToLowerInvariant());
            }

            if (EnableConvenienceFee)
            {
                dic.Add("Enable_convenience_fee".ToLowerInvariant(), EnableConvenienceFee.ToString().ToLowerInvariant());
            }

            if (!string.IsNullOrEmpty(OriginalCustomKey))
            {
                dic.Add("Original_custom_key".ToLowerInvariant(), OriginalCustomKey.ToString().ToLowerInvariant());
            }

            if (ConvenienceBeforeSales)
            {
                dic.Add("Convenience_before_sales".ToLowerInvariant(), ConvenienceBeforeSales.ToString().ToLowerInvariant());
            }

            return dic;
        }
    }
}
