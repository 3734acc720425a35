// The members of Transaction.Request that its own file and Transaction.Response call and no file defines.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace xCore.xGateway.Transaction
{
    public partial class Request
    {
        /// <summary>The amount Response.SetCVM checks.</summary>
        public decimal xAmountTotal => _xAmount;

        public string xEbtTransactionType { get; set; }
        public string xTransactionMode { get; set; }
        public string xCaptureSettingsType { get; set; }

        /// <summary>Sum of the RecurringAmount line-item values of UpdateItems.</summary>
        private int xRecurring;
    }

    /// <summary>The fields of a source request that Request(ymwDictionary) copies.</summary>
    public enum xItemAttributeEnum
    {
        xAmount, xClinicalAmount, xContactless, xCopayAmount, xDBA, xDBACity, xDBACountry, xDBAEmail, xDBAState, xDBAStreet, xDBAZip,
        xData, xDentalAmount, xExternalRequestId, xGatewayAVS, xGatewayCVV, xGatewayRefNum, xGatewayResponseResult, xGiftCardIndicator,
        xGiftLocationID, xGiftPIN, xGiftRewardExp, xGiftSetID, xIdentityVerified, xIgnoreDetokenization, xIndex, xLoadParamID, xMerchName,
        xNewTransaction, xOnFile, xOperatorID, xOtherHealthcareAmount, xPayFacLogin, xPayFacPassword, xReceiptType, xRefNum,
        xResponse3DSecure, xRxAmount, xSequenceNumber, xSerializationType, xShipAmount, xTransArmorToken, xTransitAmount, xURL,
        xUploadName, xVisionAmount
    }

    /// <summary>Source requests, each read through xGatewayRequest's indexer.</summary>
    public class xGatewayRequests : List<xGatewayRequest>
    {
        public void Add(ymwDictionary request) => Add(new xGatewayRequest(request));
    }

    public class xGatewayRequest
    {
        private readonly ymwDictionary Request;

        public xGatewayRequest(ymwDictionary request)
        {
            Request = request;
        }

        /// <summary>A request from a point of sale; only one marked xIsPos=false is not.</summary>
        public bool xIsPos => !string.Equals(Request.xGetStringCI("xIsPos"), "false", StringComparison.OrdinalIgnoreCase);

        /// <summary>The field's value (any letter case of its name); null when the request does not hold it.</summary>
        public xItemValue this[xItemAttributeEnum attribute, bool isAmount = false]
            => new xItemValue(Request.xGetStringCI(attribute.ToString()), isAmount);
    }

    /// <summary>One field value of a source request, read as the type of the property it is copied to.</summary>
    public readonly struct xItemValue
    {
        private readonly string Text;
        private readonly bool IsAmount;

        public xItemValue(string text, bool isAmount)
        {
            Text = text;
            IsAmount = isAmount;
        }

        public static implicit operator string(xItemValue value) => value.Text;
        public static implicit operator bool(xItemValue value) => bool.TryParse(value.Text, out var result) && result;
        public static implicit operator int(xItemValue value) => int.TryParse(value.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : 0;
        public static implicit operator long(xItemValue value) => long.TryParse(value.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : 0;
        /// <summary>An amount may carry a currency sign and thousands separators ("$1,250.50").</summary>
        public static implicit operator decimal(xItemValue value)
            => decimal.TryParse(value.IsAmount ? value.Text?.Replace("$", "") : value.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out var result) ? result : 0;

        public static bool operator ==(xItemValue value, string text) => value.Text == text;
        public static bool operator !=(xItemValue value, string text) => value.Text != text;
        public override bool Equals(object obj) => obj is xItemValue other && other.Text == Text;
        public override int GetHashCode() => Text?.GetHashCode() ?? 0;
    }
}
