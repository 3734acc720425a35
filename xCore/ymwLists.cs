// Lookups and list conversions that Transaction.Response calls and no file defines.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace xCore
{
    /// <summary>Where ymwLists.GetProperty looks a key up.</summary>
    public enum ymwDictionaryKeyTypes
    {
        /// <summary>The plain values and the line lists together (solvodexDictionary.DictionaryCombined).</summary>
        StringCombined
    }

    public static class ymwLists
    {
        /// <summary>The value stored under key, or fallback when the key is not there.</summary>
        public static object GetProperty(ymwDictionaryKeyTypes keyType, solvodexDictionary dictionary, string key, bool caseSensitive, object fallback)
        {
            var combined = dictionary.DictionaryCombined;
            var found = caseSensitive ? (combined.ContainsKey(key) ? key : null) : dictionary.xGetKeyCI(key, false);
            return found == null ? fallback : combined[found];
        }

        /// <summary>A list is kept as a JSON array of objects; an empty or missing list gives null.</summary>
        public static DataTable GetDataTable(string list)
            => string.IsNullOrWhiteSpace(list) ? null : JsonConvert.DeserializeObject<DataTable>(list);

        public static DataView GetDataView(string list) => GetDataTable(list)?.DefaultView;

        public static string GetJson(string list)
        {
            var table = GetDataTable(list);
            return table == null ? null : JsonConvert.SerializeObject(table);
        }

        public static string GetXml(string list)
        {
            var table = GetDataTable(list);
            if (table == null) return null;
            table.TableName = "Item";
            var set = new DataSet("Items");
            set.Tables.Add(table);
            return set.GetXml();
        }

        public static XDocument GetXDocument(string list)
        {
            var xml = GetXml(list);
            return xml == null ? null : XDocument.Parse(xml);
        }

        /// <summary>A header line of the column names, then one line a row; a value holding a comma or quote is quoted.</summary>
        public static string GetCsv(string list)
        {
            var table = GetDataTable(list);
            if (table == null) return null;
            string Field(object value)
            {
                var text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                return text.IndexOfAny(new[] { ',', '"', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
            }
            var writer = new StringWriter();
            writer.WriteLine(string.Join(",", table.Columns.Cast<DataColumn>().Select(c => Field(c.ColumnName))));
            foreach (DataRow row in table.Rows) writer.WriteLine(string.Join(",", row.ItemArray.Select(Field)));
            return writer.ToString();
        }
    }

    /// <summary>The texts a response is given for its result, status, error and EBT transaction mode.</summary>
    public static class ymwTextEnums
    {
        public const string xtException = "Exception";
        public const string ToytString = "String";
        public const string ToytCommunicationList = "Communication List";
        public const string ToytCommunicationError = "Communication Error";
        public const string ToytError = "Error";
        public const string ToytPinPad = "PinPad";
        public const string ToytFatal = "Fatal";
        public const string ToytPleaseCheckTransaction = "Please check the transaction";
        public const string XCAPTURESETTINGS_XMODE__CASH_BENEFIT_INQUIRY = "Cash Benefit Inquiry";
        public const string XCAPTURESETTINGS_XMODE__FOOD_STAMP_INQUIRY = "Food Stamp Inquiry";
        public const string XCAPTURESETTINGS_XMODE__CASH_BENEFIT_AND_FOOD_STAMP_INQUIRY = "Cash Benefit And Food Stamp Inquiry";
        public const string XCAPTURESETTINGS_XMODE__CASH_BENEFIT_AND_FOOD_STAMP_PURCHASE = "Cash Benefit And Food Stamp Purchase";
        public const string XCAPTURESETTINGS_XMODE__CASH_BENEFIT_PURCHASE = "Cash Benefit Purchase";
        public const string XCAPTURESETTINGS_XMODE__FOOD_STAMP_RETURN = "Food Stamp Return";
        public const string XCAPTURESETTINGS_XMODE__FOOD_STAMP_PURCHASE = "Food Stamp Purchase";
    }
}
