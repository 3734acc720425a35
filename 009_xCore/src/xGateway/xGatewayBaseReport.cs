/*
 * Collects report request parameters for a gateway call. Each public property is write-only, and
 * assigning it passes the assigned value straight to the inherited Fields collection under a key
 * spelled exactly like the property name. Nothing is validated, converted or kept locally, so code
 * that later sends or reads the request must read Fields itself. The class is abstract and
 * partial, so concrete report types derive from it and set only the properties their request
 * needs, and a property left unset adds no key.
 */
namespace xCore.xGateway {
    /// <summary>
    /// xGateway report class template
    /// </summary>
    public abstract partial class xGatewayBaseReport : xGatewayBase {
        private string _xAmount;
        private string _xRefNum;
        private string _xExternalRequestId;
        private string _xSTAN;
        private string _xVoid;
        private string _xVoidAmount;
        private string _xVoidable;
        private string _xAuthAmount;
        private string _xRequestAmount;
        private string _xIncomingRequest;
        private string _xOutgoingResponse;
        private string _xOrderID;
        private string _xSourceKey;
        private string _xFilterCommand;
        private string _xFilterSoftwareName;
        private string _xSecondaryKeys;
        private string _xMultiKeyReporting;
        private string _xGetNewest;
        private string _xFields;
        private string _xCardLastFour;
        private string _xNetworkTokenLastFour;
        private string _xMaxRecords;
        private string _xResponseBatch;
        private string _xResponseAuthCode;
        private string _xResponseAuthAmount;
        private string _xReportHash;
        private string _xHashValidate;
        private bool _xAutoReversed;
        private string _xEbtwState;
        private bool _xExcludeStaging;
        private bool _xReturnDownloadUrl;
        private bool _xIsFsa;

        /// <summary>
        /// Protected and empty, so only derived report classes can create an instance, and Fields
        /// starts in whatever state the base constructor leaves it.
        /// </summary>
        protected xGatewayBaseReport() {
        }

        /// <summary>
        /// xAmount
        /// </summary>
        public string xAmount {
            // The key string is a literal copy of the property name, so renaming the property does
            // not change the key. Keep the two in step by hand when editing. Assigning "12.50"
            // here makes the call Fields.Add("xAmount", "12.50"), with the text unchanged and not
            // parsed as a number.
            set {
                Fields.Add("xAmount", value);
            }
        }

        /// <summary>
        /// xRefNum
        /// </summary>
        public string xRefNum {
            set {
                // Each assignment makes a new Add call. Assigning xRefNum twice issues two Add
                // calls with the same "xRefNum" key, and this setter does nothing to prevent or
                // merge them.
                Fields.Add("xRefNum", value);
            }
        }
        /// <summary>
        /// xExternalRequestId
        /// </summary>
        public string xExternalRequestId {
            set {
                Fields.Add("xExternalRequestId", value);
            }
        }
        /// <summary>
        /// xSTAN
        /// </summary>
        public string xSTAN {
            set {
                Fields.Add("xSTAN", value);
            }
        }
        /// <summary>
        /// xVoid
        /// </summary>
        public string xVoid {
            set {
                Fields.Add("xVoid", value);
            }
        }
        /// <summary>
        /// xVoidAmount
        /// </summary>
        public string xVoidAmount {
            set {
                // A null value is passed through as it is, because this setter does no null or
                // empty check before calling Add.
                Fields.Add("xVoidAmount", value);
            }
        }
        /// <summary>
        /// xVoidable
        /// </summary>
        public string xVoidable {
            set {
                Fields.Add("xVoidable", value);
            }
        }
        /// <summary>
        /// xAuthAmount
        /// </summary>
        public string xAuthAmount {
            set {
                Fields.Add("xAuthAmount", value);
            }
        }
        /// <summary>
        /// xRequestAmount
        /// </summary>
        public string xRequestAmount {
            set {
                Fields.Add("xRequestAmount", value);
            }
        }
        /// <summary>
        /// xIncomingRequest
        /// </summary>
        public string xIncomingRequest {
            set {
                Fields.Add("xIncomingRequest", value);
            }
        }
        /// <summary>
        /// xOutgoingResponse
        /// </summary>
        public string xOutgoingResponse {
            set {
                Fields.Add("xOutgoingResponse", value);
            }
        }
        /// <summary>
        /// xOrderID
        /// </summary>
        public string xOrderID {
            set {
                Fields.Add("xOrderID", value);
            }
        }
        /// <summary>
        /// xSourceKey
        /// </summary>
        public string xSourceKey {
            set {
                // None of these properties has a getter, so code that needs a value back must read
                // it from Fields by its key.
                Fields.Add("xSourceKey", value);
            }
        }

        /// <summary>
        /// xFilterCommand
        /// </summary>
        public string xFilterCommand {
            set {
                Fields.Add("xFilterCommand", value);
            }
        }

        /// <summary>
        /// xFilterSoftwareName
        /// </summary>
        public string xFilterSoftwareName {
            set {
                Fields.Add("xFilterSoftwareName", value);
            }
        }

        /// <summary>
        /// xSecondaryKeys
        /// </summary>
        public string xSecondaryKeys {
            set {
                Fields.Add("xSecondaryKeys", value);
            }
        }

        /// <summary>
        /// xMultiKeyReporting
        /// </summary>
        public string xMultiKeyReporting {
            set {
                Fields.Add("xMultiKeyReporting", value);
            }
        }

        /// <summary>
        /// xGetNewest
        /// </summary>
        public string xGetNewest {
            set {
                Fields.Add("xGetNewest", value);
            }
        }

        /// <summary>
        /// xFields
        /// </summary>
        public string xFields {
            set {
                // The value is handed to Fields as one string, and this setter does not split or
                // check it.
                Fields.Add("xFields", value);
            }
        }

        /// <summary>
        /// xCardLastFour
        /// </summary>
        public string xCardLastFour {
            set {
                Fields.Add("xCardLastFour", value);
            }
        }

        /// <summary>
        /// xNetworkTokenLastFour
        /// </summary>
        public string xNetworkTokenLastFour {
            set {
                Fields.Add("xNetworkTokenLastFour", value);
            }
        }

        /// <summary>
        /// xMaxRecords
        /// </summary>
        public string xMaxRecords {
            set {
                // The value is passed as a string, so "100" reaches Fields as text, and no range
                // or numeric check happens here.
                Fields.Add("xMaxRecords", value);
            }
        }

        /// <summary>
        /// xResponseBatch
        /// </summary>
        public string xResponseBatch {
            set {
                Fields.Add("xResponseBatch", value);
            }
        }

        /// <summary>
        /// xResponseAuthCode
        /// </summary>
        public string xResponseAuthCode {
            set {
                Fields.Add("xResponseAuthCode", value);
            }
        }

        /// <summary>
        /// xResponseAuthAmount
        /// </summary>
        public string xResponseAuthAmount {
            set {
                Fields.Add("xResponseAuthAmount", value);
            }
        }

        /// <summary>
        /// agv
        /// </summary>
        public string agv {
            set {
                // This follows the same pattern as the other setters: the key is "agv" and the
                // value goes to Fields unchanged.
                Fields.Add("agv", value);
            }
        }

        /// <summary>
        /// xGatewayBaseReport
        /// </summary>
        private string _xGatewayBaseReport;

        /// <summary>
        /// xReportHash
        /// </summary>
        public string xReportHash {
            set {
                Fields.Add("xReportHash", value);
            }
        }

        /// <summary>
        /// xHashValidate
        /// </summary>
        public string xHashValidate {
            set {
                Fields.Add("xHashValidate", value);
            }
        }

        /// <summary>
        /// xAutoReversed
        /// </summary>
        public bool xAutoReversed {
            set {
                // Unlike most setters here, this one passes a bool rather than a string. Any
                // conversion of true or false to text is not done in this setter.
                Fields.Add("xAutoReversed", value);
            }
        }

        /// <summary>
        /// xEbtwState
        /// </summary>
        public string xEbtwState {
            set {
                Fields.Add("xEbtwState", value);
            }
        }

        /// <summary>
        /// xExcludeStaging
        /// </summary>
        public bool xExcludeStaging {
            set {
                // Assigning false still calls Add and places the "xExcludeStaging" key with false.
                // An explicit false therefore differs from never setting the property, which adds
                // no key at all.
                Fields.Add("xExcludeStaging", value);
            }
        }

        /// <summary>
        /// xReturnDownloadUrl
        /// </summary>
        public bool xReturnDownloadUrl {
            set {
                Fields.Add("xReturnDownloadUrl", value);
            }
        }

        /// <summary>
        /// xIsFsa
        /// </summary>
        public bool xIsFsa {
            set {
                // As with the other bool setters, every assignment adds the key, whether the value
                // is true or false.
                Fields.Add("xIsFsa", value);
            }
        }
    }
}
