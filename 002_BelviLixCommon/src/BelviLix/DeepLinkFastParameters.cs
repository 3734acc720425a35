/*
 * Holds the settings for a fast deep-link transaction: what to run, how the form shows, the
 * card-number arguments, the reader, the amount, where to redirect and the raw query parameters.
 * Every value arrives through a write-only property and is kept in a private field. Two constants
 * give the spelling of two parameter names.
 */
using BelviLix.Domain.Args;
using System.Collections.Generic;
using BelviLix.Common;

namespace BelviLix
{
    public partial class DeepLinkFastParameters
    {
        /// <summary>
        /// Parameter names kept as constants so every use of these keys shares one spelling.
        /// </summary>
        public const string ParameterNameEnableDeviceInsertSwipeTap = "EnableDeviceInsertSwipeTap";
        public const string ParameterNameEnableKeyedEntry = "EnableKeyedEntry";

        private CommandType commandType;
        private NewTransactionFormVisibilityType formVisibility;
        private IDeepLinkCardNumberTransactionArgs deepLinkCreateArgs;
        private DeepLinkVP3300 device;
        private double chargeAmount;
        private System.Uri redirectUrl;
        private Dictionary<string, string> rawQueryParams;

        public CommandType CommandType { set => commandType = value; }
        public NewTransactionFormVisibilityType FormVisibility { set => formVisibility = value; }
        public IDeepLinkCardNumberTransactionArgs DeepLinkCreateArgs { set => deepLinkCreateArgs = value; }
        public DeepLinkVP3300 Device { set => device = value; }
        public double ChargeAmount { set => chargeAmount = value; }
        public System.Uri RedirectUrl { set => redirectUrl = value; }

        /// <summary>
        /// Only the reference is stored, so later changes the caller makes to this dictionary show
        /// through here.
        /// </summary>
        public Dictionary<string, string> RawQueryParams { set => rawQueryParams = value; }
    }
}
