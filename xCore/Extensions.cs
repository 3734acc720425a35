// Extension methods and small members that 009_xCore's files call and no file defines.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace xCore
{
    public static class xCoreExtensions
    {
        public static string xAsString(this int value) => value.ToString(CultureInfo.InvariantCulture);

        /// <summary>Adds key, or replaces its value when it is there already.</summary>
        public static void xAdd(this solvodexDictionary dictionary, string key, string value) => dictionary[key] = value;

        /// <summary>True when text is longer than length (or as long, with orEqual); false for null.</summary>
        public static bool xGreaterThan(this string text, int length, bool orEqual)
            => text != null && (orEqual ? text.Length >= length : text.Length > length);

        /// <summary>Reads a name-value collection written as URL-encoded name=value pairs joined by '&amp;', in order, repeats kept.</summary>
        public static List<KeyValuePair<string, string>> xDeserializeNvc(this string data)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            foreach (var pair in (data ?? "").Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var equals = pair.IndexOf('=');
                pairs.Add(equals < 0
                    ? new KeyValuePair<string, string>(WebUtility.UrlDecode(pair), null)
                    : new KeyValuePair<string, string>(WebUtility.UrlDecode(pair.Substring(0, equals)), WebUtility.UrlDecode(pair.Substring(equals + 1))));
            }
            return pairs;
        }

        /// <summary>An enum's value as the gateway text: its name.</summary>
        public static string ToxValue(this Enum value) => value.ToString();

        /// <summary>Writes a Base64 value (a signature image) to the file at location.</summary>
        public static void xValueSave(this string base64Value, string location)
            => File.WriteAllBytes(location, Convert.FromBase64String(base64Value));

        /// <summary>Posts a Base64 value (a signature) to the gateway at host, form-encoded with the key and software names.</summary>
        public static string xValueUpload(this string base64Value, string xKey, string xVersion, string xSoftwareName, string xSoftwareVersion, string host)
        {
            using (var client = new HttpClient())
            {
                var form = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["xKey"] = xKey, ["xVersion"] = xVersion, ["xSoftwareName"] = xSoftwareName,
                    ["xSoftwareVersion"] = xSoftwareVersion, ["xCommand"] = "cc:signature", ["xSignature"] = base64Value,
                });
                return client.PostAsync(host, form).Result.Content.ReadAsStringAsync().Result;
            }
        }

        public static T Deserialize<T>(this string json) => JsonConvert.DeserializeObject<T>(json);

        /// <summary>The masked form of a sensitive value: text keeps its last four characters behind '*', anything else reads as its type's default.</summary>
        public static object Mask(this Type type, object value)
        {
            if (value is string text) return text.Length <= 4 ? new string('*', text.Length) : new string('*', text.Length - 4) + text.Substring(text.Length - 4);
            return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
        }

        /// <summary>The method an exception was thrown in, as Type.Method ("" when it has no stack).</summary>
        public static string getStackMethod(this Exception ex)
        {
            var method = new StackTrace(ex).GetFrames()?.FirstOrDefault()?.GetMethod();
            return method == null ? "" : method.DeclaringType?.FullName + "." + method.Name;
        }

        public static string class_FullName(this Exception ex) => ex.GetType().FullName;
    }

    public partial class solvodexLogger
    {
        /// <summary>The runtime's and the logging libraries' own assemblies, which are never reported as the caller.</summary>
        public static bool AssemblyIsLowLevel(string assemblyName)
            => assemblyName == "mscorlib" || assemblyName == "netstandard" || assemblyName == "NLog"
               || assemblyName.StartsWith("System", StringComparison.Ordinal) || assemblyName.StartsWith("Microsoft", StringComparison.Ordinal);
    }

    public sealed partial class xEnum
    {
        public partial class EnumStringTypeConverter<T>
        {
            public EnumStringTypeConverter() : base(typeof(T))
            {
                Initialize();
            }

            /// <summary>The standard values offered are the enum's members.</summary>
            private void SetMyEnumAttributes()
            {
                Values = new StandardValuesCollection(Enum.GetValues(typeof(T)));
            }
        }
    }

    /// <summary>Names JSON properties as declared, or in lower case.</summary>
    class CustomNamingStrategy : NamingStrategy
    {
        private readonly bool Lowercase;

        public CustomNamingStrategy(bool lowercase)
        {
            Lowercase = lowercase;
        }

        protected override string ResolvePropertyName(string name) => Lowercase ? name.ToLowerInvariant() : name;
    }

    public static class PemKeyUtils
    {
        /// <summary>The RSA parameters of a "BEGIN PUBLIC KEY" PEM.</summary>
        public static RSAParameters GetRSAParametersFromPem(string pem)
        {
            var key = (RsaKeyParameters)new PemReader(new StringReader(pem)).ReadObject();
            return DotNetUtilities.ToRSAParameters(key);
        }
    }

    public static class Helper
    {
        public static class solvodex
        {
            public static string FormatJson(string json) => JToken.Parse(json).ToString(Formatting.Indented);
        }

        public static class json
        {
            public static string Serialize(object value) => JsonConvert.SerializeObject(value);
        }
    }

    public sealed partial class xEMV
    {
        /// <summary>The cardholder verification a reader reports.</summary>
        public enum BR_EMV_CVM_TYPE_FLAGS
        {
            BR_NOCVM,
            BR_SIGN,
            BR_PIN
        }

        /// <summary>EMV transaction type (tag 9C) of the transaction, e.g. "00" goods and services, "01" cash.</summary>
        public string TransactionType;

        /// <summary>A cash transaction: type 9C "01" (cash) or "17" (cash disbursement) with an amount.</summary>
        public bool EMV_TransactionIsCash(decimal amount)
            => amount != 0 && (TransactionType == "01" || TransactionType == "17");
    }
}

namespace xCore.xGateway
{
    using System.Collections.Generic;

    public abstract partial class xGatewayBase
    {
        /// <summary>The report request's fields, in the order assigned; a key assigned twice is held twice.</summary>
        protected readonly FieldList Fields = new FieldList();

        public class FieldList : List<KeyValuePair<string, object>>
        {
            public void Add(string key, object value) => Add(new KeyValuePair<string, object>(key, value));
        }
    }
}
