/*
 * Holds one transaction history record as private string fields, each filled through a public
 * property that has only a setter. No parsing, validation or conversion happens on assignment:
 * every value, including amounts, dates and flags, is kept exactly as given. Assigning null stores
 * null, and a later assignment overwrites the earlier one. The class also exposes five public
 * status string constants, which its own members do not reference.
 */
using BelviLix.Common;
using BelviLix.Common.Services;
using BelviLix.Framework.Common;
using BelviLix.Framework.Common.Constants;
using BelviLix.Framework.Common.Helpers;
using BelviLix.Framework.Common.Mapping;

namespace BelviLix.Common
{
    /// <summary>
    /// Implements several history response interfaces, and exposes its data only through the
    /// write-only properties below.
    /// </summary>
    public class SingleTransactionHistory: ISingleTransactionHistory, IHistoryResponseDefaultFields, IHistoryResponseRequestFields, IHistoryResponseRequestBillingFields, IHistoryResponseRequestShippingFields
    {
        /// <summary>
        /// Result status labels are available as constants so callers can use these exact strings
        /// rather than retyping them.
        /// </summary>
        public const string ApprovedStatus = "Approved";
        public const string DeclinedStatus = "Declined";
        public const string ErrorStatus = "Error";
        public const string InProgress = "InProgress";
        public const string Verify = "Verify";

        /// <summary>
        /// Every field is a string, including numeric and date values, so a malformed amount or
        /// date is stored as is and not rejected.
        /// </summary>
        private string _refNum;
        private string _command;
        private string _name;
        private string _maskedCardNumber;
        private string _token;
        private string _amount;
        private string _processingFee;
        private string _requestAmount;
        private string _tip;
        private string _custom01;
        private string _custom02;
        private string _custom03;
        private string _orderId;
        private string _enteredDate;
        private string _responseAuthCode;
        private string _responseResult;
        private string _responseError;
        private string _void;
        private string _voidable;
        private string _invoice;
        private string _billFirstName;
        private string _billMiddleName;
        private string _billLastName;
        private string _shipFirstName;
        private string _shipMiddleName;
        private string _shipLastName;
        private string _cardType;
        private string _billCompany;
        private string _billStreet;
        private string _billCity;
        private string _billZip;
        private string _billState;
        private string _billCountry;
        private string _billPhone;
        private string _shipCompany;
        private string _shipStreet;
        private string _shipCity;
        private string _shipZip;
        private string _shipState;
        private string _shipCountry;
        private string _shipPhone;
        private string _exp;
        private string _description;
        private string _poNumber;
        private string _billEmail;
        private string _responseAVSCode;
        private string _responseBatch;

        /// <summary>
        /// Each setter writes straight into its matching field with no checks or side effects, so
        /// the order in which properties are assigned does not matter.
        /// </summary>
        public string RefNum { set => _refNum = value; }
        public string Command { set => _command = value; }
        public string Name { set => _name = value; }

        /// <summary>
        /// Only the value passed in is stored; no masking is applied here.
        /// </summary>
        public string MaskedCardNumber { set => _maskedCardNumber = value; }

        public string Token { set => _token = value; }

        /// <summary>
        /// Amount, ProcessingFee, RequestAmount and Tip are independent strings; nothing here
        /// checks that they add up or relate to each other.
        /// </summary>
        public string Amount { set => _amount = value; }

        public string ProcessingFee { set => _processingFee = value; }

        public string RequestAmount { set => _requestAmount = value; }

        public string Tip { set => _tip = value; }

        public string Custom01 { set => _custom01 = value; }

        public string Custom02 { set => _custom02 = value; }

        public string Custom03 { set => _custom03 = value; }

        public string OrderId { set => _orderId = value; }

        /// <summary>
        /// The entered date is stored as text, so its format is whatever the caller supplies.
        /// </summary>
        public string EnteredDate { set => _enteredDate = value; }

        public string ResponseAuthCode { set => _responseAuthCode = value; }

        public string ResponseResult { set => _responseResult = value; }

        public string ResponseError { set => _responseError = value; }

        /// <summary>
        /// Void and Voidable are strings rather than booleans, so any text is accepted, not just
        /// true or false.
        /// </summary>
        public string Void { set => _void = value; }

        public string Voidable { set => _voidable = value; }

        public string Invoice { set => _invoice = value; }

        /// <summary>
        /// Billing and shipping names are split into first, middle and last parts, each stored
        /// separately with no joining or trimming.
        /// </summary>
        public string BillFirstName { set => _billFirstName = value; }

        public string BillMiddleName { set => _billMiddleName = value; }

        public string BillLastName { set => _billLastName = value; }

        public string ShipFirstName { set => _shipFirstName = value; }

        public string ShipMiddleName { set => _shipMiddleName = value; }

        public string ShipLastName { set => _shipLastName = value; }

        public string CardType { set => _cardType = value; }

        /// <summary>
        /// Billing address, contact and company fields are kept apart from the shipping ones below,
        /// so one address can be set without the other.
        /// </summary>
        public string BillCompany { set => _billCompany = value; }

        public string BillStreet { set => _billStreet = value; }

        public string BillCity { set => _billCity = value; }

        public string BillZip { set => _billZip = value; }

        public string BillState { set => _billState = value; }

        public string BillCountry { set => _billCountry = value; }

        public string BillPhone { set => _billPhone = value; }

        public string ShipCompany { set => _shipCompany = value; }

        public string ShipStreet { set => _shipStreet = value; }

        public string ShipCity { set => _shipCity = value; }

        public string ShipZip { set => _shipZip = value; }

        public string ShipState { set => _shipState = value; }

        public string ShipCountry { set => _shipCountry = value; }

        public string ShipPhone { set => _shipPhone = value; }

        /// <summary>
        /// The expiration value is kept as a string; its format is not checked.
        /// </summary>
        public string Exp { set => _exp = value; }

        public string Description { set => _description = value; }

        public string PONumber { set => _poNumber = value; }

        public string BillEmail { set => _billEmail = value; }

        /// <summary>
        /// The AVS code and batch are response values stored as plain strings, like the result and
        /// error fields above.
        /// </summary>
        public string ResponseAVSCode { set => _responseAVSCode = value; }

        public string ResponseBatch { set => _responseBatch = value; }
    }
}
