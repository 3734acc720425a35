/*
 * Holds a gateway report reply. Each setter writes its value into the base parameter store under a
 * fixed key, and integers are stored as their string form. The xReportData setter also keeps the
 * raw value in a private field. The read-only views decode that field from Base64 into JSON and
 * then present it as a DataTable, a DataView, an XDocument, XML text or CSV. Every view decodes
 * again on each access, so a reused result should be held in a local variable.
 */
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using static System.Net.Mime.MediaTypeNames;
using static xCore.solvodexDictionary;


namespace xCore.xGateway.Report
{
    public partial class Response : IymwDictionary
    {

        /// <exclude>Not for external use</exclude>
        private ymwDictionary.EnumListTypes _ListType;

        /// <exclude>Not for external use</exclude>
        private ymwDictionary _AdditionalParameters;

        /// <exclude>Not for external use</exclude>
        private string _xResult;

        /// <exclude>Not for external use</exclude>
        private string _xStatus;

        /// <exclude>Not for external use</exclude>
        private string _xError;

        /// <exclude>Not for external use</exclude>
        private string _xRefNum;

        /// <exclude>Not for external use</exclude>
        private string _xReportData;

        /// <exclude>Not for external use</exclude>
        private string _xReportUrl;

        /// <exclude>Not for external use</exclude>
        private int _xReportingMaxTransactions;

        /// <exclude>Not for external use</exclude>
        private int _xRecordsReturned;

        /// <exclude>Not for external use</exclude>
        private string _xReceipt;

        /// <exclude>Not for external use</exclude>
        private string _xAdditionalData;

        public ymwDictionary.EnumListTypes ListType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The list type is passed to the base class rather than kept in the private field.
                this.BaseListType = value;
            }
        }

        public ymwDictionary AdditionalParameters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The whole dictionary is stored as a nested entry under the AdditionalParameters
                // key, not merged key by key.
                this.BaseSetDictionary("AdditionalParameters", value);
            }
        }

        public string xResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // This setter and the other plain string setters write only to the base parameter
                // store, so their private fields here stay unassigned.
                this.BaseSetParameter("xResult", value);
            }
        }

        public string xStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.BaseSetParameter("xStatus", value);
            }
        }

        public string xError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.BaseSetParameter("xError", value);
            }
        }

        public string xRefNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.BaseSetParameter("xRefNum", value);
            }
        }

        public string xReportData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The raw value is also kept in a private field because every xReportData_* view
                // reads from it, not from the base store.
                this._xReportData = value;
                this.BaseSetParameter("xReportData", value);
            }
        }

        public string xReportUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.BaseSetParameter("xReportUrl", value);
            }
        }

        public int xReportingMaxTransactions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The number is stored as text, so 500 becomes "500".
                this.BaseSetParameter("xReportingMaxTransactions", value.ToString());
            }
        }

        public int xRecordsReturned
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.BaseSetParameter("xRecordsReturned", value.ToString());
            }
        }

        public string xReceipt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.BaseSetParameter("xReceipt", value);
            }
        }

        public string xAdditionalData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.BaseSetParameter("xAdditionalData", value);
            }
        }

        /// <summary>
        /// Key names matching those used by the setters, so callers can look up stored values
        /// without spelling out the literals.
        /// </summary>
        public sealed class N
        {
            public static readonly string AdditionalParameters = "AdditionalParameters";
            public static readonly string xResult = "xResult";
            public static readonly string xStatus = "xStatus";
            public static readonly string xError = "xError";
            public static readonly string xRefNum = "xRefNum";
            public static readonly string xReportData = "xReportData";
            public static readonly string xReportingMaxTransactions = "xReportingMaxTransactions";
            public static readonly string xRecordsReturned = "xRecordsReturned";
            public static readonly string xReceipt = "xReceipt";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Response()
        {
		}

		/// <summary>
		/// Hands the reply dictionary to the base constructor, which DoRequest relies on to carry
		/// the parsed report or error text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Response(ymwDictionary response) : base(response)
		{
		}

		[xNonSerialized]
        public DataTable xReportData_DataTable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value = this._xReportData.xValue_GetStringFromBase64();
                System.Data.DataSet dataSet = value.xJSON_ToDataSet();
                // A decoded report that yields no DataSet or no tables returns a new empty
                // DataTable instead of null.
                if (dataSet == null || dataSet.Tables.Count == 0)
                {
                    return new System.Data.DataTable();
                }
                // Only the first table is returned, and any further tables in the DataSet are
                // ignored.
                return dataSet.Tables[0];

            }
        }

		[xNonSerialized]
		public DataView xReportData_DataView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string value = this._xReportData.xValue_GetStringFromBase64();
                System.Data.DataSet dataSet = value.xJSON_ToDataSet();
                if (dataSet == null || dataSet.Tables.Count == 0)
                {
                    // For an empty or unparsable report this returns the default view of a fresh
                    // empty table, so callers still get a usable DataView.
                    return new System.Data.DataTable().DefaultView;
                }
                return dataSet.Tables[0].DefaultView;

            }
        }

		[xNonSerialized]
		public string xReportData_JSON
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
               // Returns the Base64-decoded report text, which the other views treat as JSON.
               return this._xReportData.xValue_GetStringFromBase64();

            }
        }

		[xNonSerialized]
		public XDocument xReportData_XDocument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Converts the decoded JSON to XML text and parses it, so XML that cannot be
                // parsed makes XDocument.Parse throw here.
                return System.Xml.Linq.XDocument.Parse(this._xReportData.xValue_GetStringFromBase64().xJson_ToXML());
            }
        }

		[xNonSerialized]
		public string xReportData_XML
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the same XML text that xReportData_XDocument parses, but as an unparsed
                // string.
                return this._xReportData.xValue_GetStringFromBase64().xJson_ToXML();


            }
        }

		[xNonSerialized]
		public string xReportData_CSV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Converts the decoded JSON to CSV text on each read.
                return this._xReportData.xValue_GetStringFromBase64().xJson_ToCSV();
            }
        }
    }
}
