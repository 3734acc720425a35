// The other halves of the gateway report call (Report.Request, Report.Response): the members they call and no file defines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace xCore.xGateway
{
    public abstract partial class xGatewayBase
    {
        /// <summary>Where the request goes on the gateway host (eHost.X1): a report to /report, others to /gateway.</summary>
        protected string xUrl => HostUrl.Of(eHost.X1) + (this is xGatewayBaseReport ? "report" : "gateway");

        /// <summary>The fields sent: the key, version and software names as set, then the request's own fields in the order assigned.</summary>
        protected FieldList BaseRequests
        {
            get
            {
                var fields = new FieldList();
                foreach (var (name, value) in new[] { ("xKey", _xKey), ("xVersion", _xVersion), ("xSoftwareName", _xSoftwareName), ("xSoftwareVersion", _xSoftwareVersion) })
                    if (value != null) fields.Add(name, value);
                fields.AddRange(Fields);
                return fields;
            }
        }

        /// <summary>
        /// Posts the fields form-encoded to url and reads the gateway's one-line answer. A failed HTTP call throws
        /// with throwOnHttpError, else it comes back as an error answer (xResult E, xError the failure).
        /// </summary>
        protected async Task<ymwDictionary> BaseDoRequest(string url, FieldList fields, bool throwOnHttpError)
        {
            try
            {
                using (var client = new HttpClient())
                using (var content = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Key, Convert.ToString(f.Value, System.Globalization.CultureInfo.InvariantCulture)))))
                using (var response = await client.PostAsync(url, content).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    return (await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false)).ToymwDictionary();
                }
            }
            catch (HttpRequestException ex) when (!throwOnHttpError)
            {
                return new ymwDictionary { ["xResult"] = "E", ["xStatus"] = "Error", ["xError"] = ex.Message };
            }
        }
    }

    public abstract partial class xGatewayBaseReport
    {
        protected xGatewayBaseReport(RequestSettings settings) : base(settings)
        {
        }
    }

    /// <summary>Base of a gateway answer: its values by name, the list type and the named dictionaries set on it.</summary>
    public abstract class xGatewayBaseResponse
    {
        protected xGatewayBaseResponse()
        {
        }

        /// <summary>The answer's values become the response's.</summary>
        protected xGatewayBaseResponse(ymwDictionary response)
        {
            foreach (var pair in response) BaseDictionary[pair.Key] = pair.Value;
        }

        protected readonly ymwDictionary BaseDictionary = new ymwDictionary();

        protected readonly Dictionary<string, ymwDictionary> BaseDictionaries = new Dictionary<string, ymwDictionary>();

        protected ymwDictionary.EnumListTypes BaseListType { get; set; }

        protected void BaseSetParameter(string name, string value) => BaseDictionary[name] = value;

        protected void BaseSetDictionary(string name, ymwDictionary value) => BaseDictionaries[name] = value;
    }
}

namespace xCore
{
    public partial class solvodexDictionary
    {
        /// <summary>The pairs of a gateway answer's text (a=1&amp;b=2); "" gives an empty dictionary.</summary>
        public solvodexDictionary(string data)
        {
            var parsed = System.Text.Encoding.UTF8.GetBytes(data ?? "").ToymwDictionary();
            foreach (var pair in parsed) this[pair.Key] = pair.Value;
            foreach (var list in parsed.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey)
                DictionaryLines.DictionaryLineLists.DictionaryLineListsKey[list.Key] = list.Value;
        }
    }

    public static class xReportExtensions
    {
        /// <summary>The value under key (in any letter case with caseInsensitive); null when it is not there.</summary>
        public static string GetValueFromKey(this solvodexDictionary dictionary, string key, bool caseInsensitive)
            => caseInsensitive ? dictionary.xGetStringCI(key) : dictionary.TryGetValue(key, out var value) ? value : null;

        /// <summary>The text, "" for null.</summary>
        public static string xValue(this string text) => text ?? "";

        /// <summary>The text read as T (invariant culture); default(T) when it is empty.</summary>
        public static T __Load<T>(this string text)
            => string.IsNullOrEmpty(text) ? default(T) : (T)Convert.ChangeType(text, typeof(T), System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The answer's xReportData, Base64 of the report text, read as a dictionary.</summary>
        public static solvodexDictionary xReportData__GetDictionary(this solvodexDictionary dictionary)
            => new solvodexDictionary(dictionary.GetValueFromKey("xReportData", true).xValue_GetStringFromBase64());

        /// <summary>The UTF-8 text a Base64 value holds ("" for null or "").</summary>
        public static string xValue_GetStringFromBase64(this string base64)
            => string.IsNullOrEmpty(base64) ? "" : System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(base64));

        /// <summary>The JSON as a DataSet: an array of rows becomes its one table; null for "".</summary>
        public static System.Data.DataSet xJSON_ToDataSet(this string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return null;
            if (!json.TrimStart().StartsWith("[")) return Newtonsoft.Json.JsonConvert.DeserializeObject<System.Data.DataSet>(json);
            var dataSet = new System.Data.DataSet();
            dataSet.Tables.Add(Newtonsoft.Json.JsonConvert.DeserializeObject<System.Data.DataTable>(json));
            return dataSet;
        }

        /// <summary>The JSON as XML under a Report root; the rows of an array are Row elements.</summary>
        public static string xJson_ToXML(this string json)
            => Newtonsoft.Json.JsonConvert.DeserializeXNode(json.TrimStart().StartsWith("[") ? "{\"Row\":" + json + "}" : json, "Report").ToString();

        /// <summary>The first table of the JSON as CSV: a header line, then one line per row; a value holding a comma, quote or line break is quoted.</summary>
        public static string xJson_ToCSV(this string json)
        {
            var table = json.xJSON_ToDataSet()?.Tables.Cast<System.Data.DataTable>().FirstOrDefault();
            if (table == null) return "";
            string Cell(object value)
            {
                var text = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                return text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
            }
            var lines = new List<string> { string.Join(",", table.Columns.Cast<System.Data.DataColumn>().Select(c => Cell(c.ColumnName))) };
            lines.AddRange(table.Rows.Cast<System.Data.DataRow>().Select(r => string.Join(",", r.ItemArray.Select(Cell))));
            return string.Join(Environment.NewLine, lines);
        }
    }
}

namespace xCore.xGateway.Report
{
    public partial class Response : xGatewayBaseResponse
    {
        ymwDictionary.EnumListTypes IymwDictionary.ListType
        {
            get => BaseListType;
            set => ListType = value;
        }

        ymwDictionary IymwDictionary_Core.AdditionalParameters
        {
            get => BaseDictionaries.TryGetValue(N.AdditionalParameters, out var value) ? value : null;
            set => AdditionalParameters = value;
        }
    }
}
