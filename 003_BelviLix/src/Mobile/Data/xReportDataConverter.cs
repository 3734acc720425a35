/*
 * Supplies the converter for the xReportData property of a transaction history reply. It
 * URL-decodes the raw value and parses it as a JSON array, which throws if the decoded text is not
 * an array.
 */
using BelviLix.Mobile.Data.Parse;
using Newtonsoft.Json.Linq;
using System;
using System.Net;

namespace BelviLix.Mobile.Data
{
    public class xReportDataConverter : IParseConverter
    {
        public string PropertyName => nameof(TransactionHistoryResponse.xReportData);

        public Func<string, object> Cleanup => (urlEncodedValue) =>
        {
            var json = WebUtility.UrlDecode(urlEncodedValue);
            return JArray.Parse(json);
        };
    }
}
