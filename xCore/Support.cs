// Types and members that 009_xCore's own files use and no file defines, written from their callers.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace xCore.xAPI
{
    /// <summary>Marker of the cloud-settings requests.</summary>
    public interface IApiRequest
    {
    }
}

namespace xCore.xGateway
{
    /// <summary>Service settings handed to a request's constructor (no member is read).</summary>
    public class RequestSettings
    {
    }

    /// <summary>Type of xGatewayBase.xSplitInstruction (no member is read).</summary>
    public class SplitInstructionList
    {
    }

    /// <summary>Balance-transfer data read by Transaction.Request.SetBalanceData.</summary>
    public class TempStore
    {
        public List<T12_CC_Pmt> xT12_CC_Pmt = new List<T12_CC_Pmt>();

        public class T12_CC_Pmt
        {
            public string xT12_CC_Num;
            public string xT12_Amount;
            public string xT12_CheckNumber;
        }
    }
}

namespace xCore
{
    public sealed partial class modAttributes
    {
        public partial class Base64Converter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool CanConvert(System.Type objectType) => objectType == typeof(string);

            /// <summary>Reads back what WriteJson writes: UTF-8 Base64, e.g. "YWJj" becomes "abc".</summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
            {
                var text = reader.Value as string;
                return text == null ? null : System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(text));
            }
        }
    }
}

namespace xCore
{
    /// <summary>The calendars CulturedDate reads a date in (xCore.CalendarType is the date pickers' Gregorian/Hebrew).</summary>
    public enum CulturedCalendarType
    {
        gregorian,
        japanese,
        korean,
        taiwan,
        islamic,
        thai
    }

    /// <summary>The outside web calls' bearer token and HTTP client.</summary>
    public static class xExternalWeb
    {
        private static readonly System.Net.Http.HttpClient Client = new System.Net.Http.HttpClient();

        public static string Token { get; set; }

        public static System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> RestClient(System.Net.Http.HttpRequestMessage request)
            => Client.SendAsync(request);
    }

    /// <summary>Named text buffers that log lines gather in before they are sent.</summary>
    public static class n_Event
    {
        public static class Buffers
        {
            private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Buffer> Named = new System.Collections.Concurrent.ConcurrentDictionary<string, Buffer>(System.StringComparer.OrdinalIgnoreCase);

            public static Buffer Global => Named.GetOrAdd("global", _ => new Buffer());

            public static void Add(string name, string line) => Named.GetOrAdd(name, _ => new Buffer()).Add(line);
        }

        public class Buffer
        {
            private readonly List<string> Lines = new List<string>();

            public void Add(string line)
            {
                lock (Lines) Lines.Add(line);
            }

            public string[] GetLines()
            {
                lock (Lines) return Lines.ToArray();
            }

            public string GetBuffer()
            {
                lock (Lines) return string.Join(System.Environment.NewLine, Lines);
            }

            public void Clear()
            {
                lock (Lines) Lines.Clear();
            }
        }
    }

    /// <summary>The running program.</summary>
    public static class App
    {
        public static class CurrentProgram
        {
            public static string Name => System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name;
            public static string Location => System.Reflection.Assembly.GetEntryAssembly()?.Location;
        }
    }
}

namespace xCore
{
    public static partial class solvodexExtensions
    {
        /// <summary>start, start + 1, ... count numbers.</summary>
        private static IEnumerable<int> Range(int start, int count) => System.Linq.Enumerable.Range(start, count);

        public static void ForEach<T>(this IEnumerable<T> items, System.Action<T> action)
        {
            foreach (var item in items) action(item);
        }

        /// <summary>Value helpers of the DataTable conversions.</summary>
        private static class ValueHelpers
        {
            /// <summary>The type's default value (0, false, ...; null for a reference type, and for any type with asNullable).</summary>
            public static object GetDefaultValue(System.Type type, bool asNullable)
                => asNullable || !type.IsValueType ? null : System.Activator.CreateInstance(type);

            /// <summary>The integer part of value, rounded down (Int(2.7) is 2, Int(-2.7) is -3).</summary>
            public static int Int(double value) => (int)System.Math.Floor(value);
        }

        /// <summary>True for a non-empty text of letters and digits only.</summary>
        public static bool IsAlphaNumeric(this string text) => !string.IsNullOrEmpty(text) && System.Linq.Enumerable.All(text, char.IsLetterOrDigit);

        public static string Serialize(this object value, Formatting formatting) => JsonConvert.SerializeObject(value, formatting);
    }

    /// <summary>The names of the extended properties and the row-number column the DataTable conversions keep.</summary>
    public static class solvodexDataTable
    {
        public const string CharacterCountPropertyName = "CharacterCount";
        public const string PassThroughColumnPropertyName = "PassThroughColumn";
        public const string IsNumericColumnPropertyName = "IsNumericColumn";
        public const string RowNumberColumnName = "RowNumber";
    }

    public static class GlobalConfig
    {
        /// <summary>Joins the names of nested properties when an object is flattened (Parent.Child).</summary>
        public const string NestedSplitSymbol = ".";
    }

    public static class solvodexCommon
    {
        /// <summary>The exception's full text: type, message, inner exceptions and stack traces.</summary>
        public static string ExtractText(System.Exception ex) => ex.ToString();
    }
}

namespace xCore.CK.Models
{
    /// <summary>The last action's information, added to an object read from JSON.</summary>
    public class LastActionNfo
    {
    }
}
