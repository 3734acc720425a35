/*
 * Sends a report request and turns the gateway's reply into a report Response. DoRequest awaits
 * the base class's request call with the request's URL and accumulated request values. It then
 * picks the dictionary to hand to Response: the parsed report data, an empty dictionary, or one
 * built from the error text. Finally it copies the reply's top-level status, reference, URL and
 * count fields onto that response.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using xCore;

namespace xCore.xGateway.Report
{
    public class Request : xGatewayBaseReport
    {
        /// <exclude>Not for external use</exclude>
	    public int xMaxTransactions;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void xBeginDate_Set(DateTime beginDate)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void xBeginDate_Set(DateTime beginDate, bool secondsToZero = false)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void xEndDate_Set(DateTime endDate)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void xEndDate_Set(DateTime endDate, bool secondsTo59 = false)
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Request(RequestSettings settings) : base(settings) { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Request() : base((RequestSettings)null) { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<Response> DoRequest()
        {
            // ConfigureAwait(false) lets the rest of this method resume on any thread instead of
            // the caller's captured context.
            ymwDictionary responseReport = await BaseDoRequest(xUrl, BaseRequests, false).ConfigureAwait(false);

            ymwDictionary responseDictionary;

            // An empty or missing xError counts as success, so only then is the report payload
            // examined.
            if (string.IsNullOrEmpty(responseReport.GetValueFromKey("xError", true)))
            {
                // A reply with no error but an empty xReportData value gets an empty dictionary,
                // so the Response is still built without parsing anything.
                if (responseReport.GetValueFromKey("xReportData", true).xValue() != string.Empty)
                {
                    responseDictionary = responseReport.xReportData__GetDictionary();
                }
                else
                {
                    responseDictionary = new ymwDictionary("");
                }
            }
            else
            {
                // On error the nested dictionary is built from the error text, and no report data
                // is parsed.
                responseDictionary = new ymwDictionary(responseReport.GetValueFromKey("xError", true));
            }

            // The remaining fields are read from the top-level reply, not from the nested
            // dictionary, so they are filled in on every branch.
            Response response = new Response(responseDictionary);
            response.xResult = responseReport.GetValueFromKey("xResult", true);
            response.xStatus = responseReport.GetValueFromKey("xStatus", true);
            response.xError = responseReport.GetValueFromKey("xError", true);
            response.xRefNum = responseReport.GetValueFromKey("xRefNum", true);
            response.xReportData = responseReport.GetValueFromKey("xReportData", true);
            response.xReportUrl = responseReport.GetValueFromKey("xReportUrl", true);

            // The two count fields come back as text and are converted with __Load<int>() before
            // they are assigned to the int properties.
            response.xRecordsReturned = responseReport.GetValueFromKey("xRecordsReturned", true).__Load<int>();
            response.xReportingMaxTransactions = responseReport.GetValueFromKey("xReportingMaxTransactions", true).__Load<int>();

            response.xReceipt = responseReport.GetValueFromKey("xReceipt", true);
            response.xAdditionalData = responseReport.GetValueFromKey("xAdditionalData", true);

            return response;
        }



    }
}
