// The other half of the partial xGatewayBase: the members its own file, Transaction.Request,
// Transaction.Response and modGateway call and no file defines.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace xCore.xGateway
{
    public abstract partial class xGatewayBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected xGatewayBase(RequestSettings settings)
        {
            Settings = settings;
        }

        protected readonly RequestSettings Settings;

        /// <summary>Names of the x properties assigned so far, in the order they were assigned.</summary>
        protected readonly List<string> UpdatedProperties = new List<string>();

        /// <summary>The names recorded under each list type, filled when ListType is assigned.</summary>
        private readonly Dictionary<ymwDictionary.EnumListTypes, HashSet<string>> UpdatedPropertiesByListType = new Dictionary<ymwDictionary.EnumListTypes, HashSet<string>>();

        /// <summary>Hands every property name recorded so far to callback.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetPropertyUpdatesCallback(Action<string> callback)
        {
            foreach (var name in UpdatedProperties.ToList()) callback(name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddUpdatedPropertyToListType(string name)
        {
            if (!UpdatedPropertiesByListType.TryGetValue(_ListType, out var names)) UpdatedPropertiesByListType[_ListType] = names = new HashSet<string>();
            names.Add(name);
        }

        /// <summary>The values of the request to be sent, by property name (each request setter writes here too).</summary>
        protected readonly dynamic NextRequest = new ExpandoObject();

        /// <summary>The value that marks an entry of a source request as not given (null unless set).</summary>
        protected string xPassword;

        /// <summary>Extra my-data values sent with the request.</summary>
        protected readonly ymwDictionary xMyData = new ymwDictionary();

        /// <summary>Line items of the request; modGateway.LineItems_Remove sets it to null.</summary>
        public List<LineItem> LineItems { get; set; } = new List<LineItem>();

        public string xOrderNum => _xInvoice;

        /// <summary>The account a request charges: the card number, else the check account.</summary>
        public string xAccountNumber => _xCardNum ?? _xAccount;

        /// <summary>Throws when the request names no account: no card number, magstripe, token, MICR, or routing and account.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void xValidateAccount()
        {
            if (string.IsNullOrEmpty(_xCardNum) && string.IsNullOrEmpty(_xMagstripe) && string.IsNullOrEmpty(_xToken)
                && string.IsNullOrEmpty(_xMICR) && (string.IsNullOrEmpty(_xRouting) || string.IsNullOrEmpty(_xAccount)))
            {
                throw new GatewayException("Account", GetType().Name, xOrderNum);
            }
        }

        /// <summary>The suffix of the order-th line item's field names, e.g. ItemQuantity1.</summary>
        protected static string xTrailing(int order) => order.ToString();

        /// <summary>Sets a field that has no property of its own; it is sent with the request's additional parameters.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void xSetProperty(string name, string value)
        {
            _AdditionalParameters[name] = value;
            UpdatedProperties.Add(name);
        }

        private string _xTransArmorToken;
        public string xTransArmorToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xTransArmorToken = value; UpdatedProperties.Add(nameof(xTransArmorToken)); }
        }

        private string _xReceiptType;
        public string xReceiptType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xReceiptType = value; UpdatedProperties.Add(nameof(xReceiptType)); }
        }

        private string _xPayFacLogin;
        public string xPayFacLogin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xPayFacLogin = value; UpdatedProperties.Add(nameof(xPayFacLogin)); }
        }

        private string _xPayFacPassword;
        public string xPayFacPassword
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xPayFacPassword = value; UpdatedProperties.Add(nameof(xPayFacPassword)); }
        }

        private string _xOperatorID;
        public string xOperatorID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xOperatorID = value; UpdatedProperties.Add(nameof(xOperatorID)); }
        }

        private bool _xOnFile;
        public bool xOnFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xOnFile = value; UpdatedProperties.Add(nameof(xOnFile)); }
        }

        private bool _xNewTransaction;
        public bool xNewTransaction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xNewTransaction = value; UpdatedProperties.Add(nameof(xNewTransaction)); }
        }

        private bool _xIgnoreDetokenization;
        public bool xIgnoreDetokenization
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xIgnoreDetokenization = value; UpdatedProperties.Add(nameof(xIgnoreDetokenization)); }
        }

        private string _xNumItems;
        public string xNumItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xNumItems = value; UpdatedProperties.Add(nameof(xNumItems)); }
        }

        private string _xExpirationMonth;
        public string xExpirationMonth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xExpirationMonth = value; UpdatedProperties.Add(nameof(xExpirationMonth)); }
        }

        private string _xExpirationYear;
        public string xExpirationYear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _xExpirationYear = value; UpdatedProperties.Add(nameof(xExpirationYear)); }
        }
    }

    public static class EnumGetSetDictionary
    {
        /// <summary>The gateway's command text: CC_AuthOnly gives "cc:authonly", None gives "".</summary>
        public static string EnumCommandTypeToString(EnumCommandType command)
        {
            if (command == EnumCommandType.None) return "";
            var name = command.ToString().ToLowerInvariant();
            var split = name.IndexOf('_');
            return split < 0 ? name : name.Substring(0, split) + ":" + name.Substring(split + 1);
        }
    }

    /// <summary>A required value of a request is missing.</summary>
    public class GatewayException : Exception
    {
        public GatewayException(string field, string requestType, string orderNum)
            : base($"{requestType}: {field} is required (order {orderNum})")
        {
        }
    }
}

namespace xCore.xGateway
{
    /// <summary>The base URL of a gateway host.</summary>
    public static class HostUrl
    {
        /// <summary>
        /// https://NAME.payments.example/, NAME the host's name in lower case without underscores (X1 gives x1, DEV_API devapi, CDN cdn);
        /// with BELVILIX_SERVER set, {BELVILIX_SERVER}NAME.payments.example/ (as 003 ApplicationSettings.ServerUrl does).
        /// </summary>
        public static string Of(eHost host)
        {
            var name = host.ToString().Replace("_", "").ToLowerInvariant() + ".payments.example/";
            var server = Environment.GetEnvironmentVariable("BELVILIX_SERVER");
            return string.IsNullOrEmpty(server) ? "https://" + name : server.TrimEnd('/') + "/" + name;
        }
    }
}
