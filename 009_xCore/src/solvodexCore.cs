/*
 * Shared helpers and types for the xCore code. A static module holds date-format strings, currency
 * symbols, time spans and regex settings, plus process-wide settings such as the data environment
 * and runtime platform. A string-to-string dictionary family adds a URL query-string serializer
 * and a line-oriented subclass. Marker attributes apply to fields, properties or enums, and there
 * is a duplicate-key exception. Settings sit in static fields of solvodexCore, so every caller in
 * the process sees the same values rather than a per-instance copy.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using xCore.xGateway;
using static xCore.xGateway.Receipt;

namespace xCore
{
    /// <summary>
    /// StandardModule marks this as a Visual Basic module, so VB callers can use its members
    /// without qualifying them by the class name.
    /// </summary>
    [global::Microsoft.VisualBasic.CompilerServices.StandardModule]
    public sealed class solvodexCore
    {
        #region "Const"

        /// <summary>
        /// These are public consts, so other assemblies copy the literal values in at compile time
        /// and must be rebuilt to see a change. The _FileSafe variants swap each colon for a hyphen
        /// and the date-time space for an underscore, so 14:05:09 becomes 14-05-09, which file
        /// systems that reject colons will accept.
        /// </summary>
        public const string FormatDate24hr = "yyyy-MM-dd HH:mm:ss";
        public const string FormatDate24hr_FileSafe = "yyyy-MM-dd_HH-mm-ss";
        /// <summary>
        /// hh is the 12-hour clock and tt appends the AM/PM designator, so 14:05 renders as 02:05
        /// PM.
        /// </summary>
        public const string FormatDate12hr = "yyyy-MM-dd hh:mm:ss tt";
        /// <summary>
        /// fff gives milliseconds as three digits; the ffffff variants below give six fractional
        /// digits.
        /// </summary>
        public const string FormatDate24hr_MS = "yyyy-MM-dd HH:mm:ss.fff";
        public const string FormatDate24hr_MS_FileSafe = "yyyy-MM-dd_HH-mm-ss.fff";
        public const string FormatDate24hr_μS = "yyyy-MM-dd HH:mm:ss.ffffff";
        public const string FormatDate24hr_μS_FileSafe = "yyyy-MM-dd_HH-mm-ss.ffffff";
        public const string FormatDateOnly_FileSafe = "yyyy-MM-dd";
        /// <summary>
        /// No separators and month first, so the parts are only recoverable by fixed position.
        /// </summary>
        public const string FormatDateNoSlashes = "MMddyyyy";

        public const string FormatTimeOnly = "HH:mm:ss";


        public const string FormatDateTimeNice_US = "MM/dd/yyyy h:mm tt";
        /// <summary>
        /// Single M, d and h drop leading zeros, so this prints 3/7/… where the _Nice variant above
        /// prints 03/07/….
        /// </summary>
        public const string FormatDateTimeUserFriendly_US = "M/d/yyyy h:mm tt";
        public const string FormatDateTimeDefault = "M/d/yyyy h:mm:ss tt";
        public const string FormatDateUserFriendly = "M/d/yyyy";

        /// <summary>
        /// Grouping plus a forced two decimals and a forced leading digit: 1234.5 formats as
        /// 1,234.50 and 0.5 as 0.50, with separators taken from the current culture.
        /// </summary>
        public const string FormatDecimalWithComma = "#,##0.00";
        /// <summary>
        /// Holds both a carriage return and a line feed.
        /// </summary>
        public const string CR = "\r\n";
        public const string BR = "<br />";

        /// <summary>
        /// Several names share one symbol (USD, CAD and Dollars are all "$"; NIS and Shekel are
        /// both "₪"), so a formatted amount cannot tell those currencies apart.
        /// </summary>
        public const string NIS = "₪";
        public const string USD = "$";
        public const string CAD = "$";
        public const string GBP = "£";
        public const string EUR = "€";
        public const string Shekel = "₪";
        public const string Dollars = "$";

        /// <summary>
        /// 3600 = 60 × 60; 86400 = 24 × 3600; 604800 = 7 × 86400.
        /// </summary>
        public const int SecondsInHour = 3600;
        public const int SecondsInDay = 86400;
        public const int Seconds_Week = 604800;
        /// <summary>
        /// TimeSpan cannot be a const, so these are static readonly and are built once when the
        /// type initializes.
        /// </summary>
        public static readonly TimeSpan Seconds3 = TimeSpan.FromSeconds(3d);
        public static readonly TimeSpan Seconds15 = TimeSpan.FromSeconds(15d);
        public const int DefaultRegexMatchTimeoutMilliseconds = 100;
        /// <summary>
        /// Derived from the int above, so changing that constant moves both the millisecond and
        /// TimeSpan forms together.
        /// </summary>
        public static readonly TimeSpan DefaultRegexMatchTimeoutTimeSpan = TimeSpan.FromMilliseconds(solvodexCore.DefaultRegexMatchTimeoutMilliseconds);

        #endregion

        #region "enums"
        /// <summary>
        /// Unknown is value 0, the default for an unassigned field of this type and the starting
        /// value of DataEnvironment.
        /// </summary>
        public enum EnumDataEnvironment
        {
            Unknown,
            DEV,
            PRD,
            TST,
            CAB
        }

        public class EnvironmentNotSupportedException : Exception
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            public EnvironmentNotSupportedException(EnumDataEnvironment enviroment)
            {
            }
        }

        public enum EnumYesNo
        {
            Yes,
            No
        }
        /// <summary>
        /// NotSet is value 0, so a default EnumBoolean reads as NotSet rather than False, unlike a
        /// plain bool.
        /// </summary>
        public enum EnumBoolean
        {
            NotSet,
            True,
            False
        }
        #endregion

        #region "Structs"
        /// <summary>
        /// All four fields are ints and start at zero in a default instance.
        /// </summary>
        public struct MaskedGiftCard
        {
            public int StartLength;
            public int MaskStart;
            public int MaskEnd;
            public int EndLength;
        }
        #endregion

        #region    "Properties"
        /// <summary>
        /// Public mutable statics: any assignment is seen by every thread and caller in the
        /// process.
        /// </summary>
        public static string ApplicationTitle = "";
        public static bool IsWebsite = false;
        /// <summary>
        /// Matches each character that is not an ASCII letter or digit, including underscores and
        /// non-ASCII letters; in "AB-12_x" it matches "-" and "_". Compiled moves the regex build
        /// cost to type initialization.
        /// </summary>
        public static Regex RefnumRegex = new Regex(@"[^a-zA-Z0-9]|[_]", RegexOptions.Compiled | RegexOptions.Singleline);
        #endregion


        // DYNAMIC DATA ENVIRONMENTS
        public const bool IsDevEnvironment = false;
        /// <summary>
        /// Process-wide and writable; it stays Unknown until something assigns it.
        /// </summary>
        public static EnumDataEnvironment DataEnvironment = EnumDataEnvironment.Unknown;

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void SetDataEnvironment(string environment)
        {
        }

        /// <summary>
        /// Null until assigned, so readers must handle the unset case.
        /// </summary>
        public static ApplicationInfo MyApplicationInfo = null;
        public static string DataEnvironmentLower { [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization), DebuggerStepThrough()] get; }

        private static RuntimePlatform _CurrentRuntimePlatform;
        public static RuntimePlatform CurrentRuntimePlatform
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return default(RuntimePlatform);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void SetRuntimePlatform(string platform)
        {
        }


        /// <summary>
        /// Conditional("DEBUG") removes calls to this method, including evaluation of their
        /// arguments, from callers compiled without the DEBUG symbol; the same holds for PrintF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization), Conditional("DEBUG")]
        public static void WriteF(string format, params object[] args)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization), Conditional("DEBUG")]
        public static void PrintF(string format, params object[] args)
        {
        }
        public static string MethodName_Caller { [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)] get; }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void Base64ToFile(string base64, string fileName, bool overwrite = true)
        {
        }

        // main functions

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void xThrowIfCancellationRequested(CancellationToken token)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void InvokeTimeout(Action<CancellationToken> action, int timeout)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void InvokeTimeout<T>(Action<T, CancellationToken> action, T param, int timeout)
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void InvokeTimeout<T1, T2>(Action<T1, T2, CancellationToken> action, T1 param1, T2 param2, int timeout)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void InvokeTimeout<T1, T2, T3>(Action<T1, T2, T3, CancellationToken> action, T1 param1, T2 param2, T3 param3, int timeout)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void InvokeTimeout(Task task, int timeout, CancellationTokenSource cts)
        {
        }

        #region    "Split Files"
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void SplitFile(string inputFile, int numberOfLines, string outputPath)
        {
        }

        #endregion

        #region    "File Helpers"

        public static bool IsLambdaInstance { [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization), DebuggerStepThrough()] get; }
        public static bool IsGithubActions { [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization), DebuggerStepThrough()] get; }
        public static bool IsFargateInstance { [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization), DebuggerStepThrough()] get; }

        #endregion

        #region "Concurrent Random"
        /// <summary>
        /// One Random shared by the whole process; System.Random is not safe for concurrent use, so
        /// using this instance from several threads needs outside coordination.
        /// </summary>
        private static readonly Random globalRandom = new Random();
        private static readonly ThreadLocal<Random> threadLocal;
        public static Random ThreadSafeRandom
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return default(Random);
            }
        }

        #endregion
        #region Giftcard BIN Character Reference Table

        private static readonly Dictionary<string, int[]> Bin_EBT = null;
        private static readonly Dictionary<string, int[]> BinEwic = null;

        #endregion
    }

    #region Dictionary

    [Serializable()]
    public partial class solvodexDictionary : Dictionary<string, string>, IDisposable
    {
        /// <summary>
        /// Declared with new, so it hides rather than overrides the base Add: a call made through a
        /// Dictionary&lt;string, string&gt; reference runs the base method instead of this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public new void Add(string key, string value)
        {
        }



        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public void AddOrUpdate(string checkKey, string value, bool updateOnlyIfEmpty = false)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public void RemoveIfExists(string key)
        {
        }

        public enum EnumListTypes
        {
            Fields,
            Properties
        }



        #region IDisposable Support
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public void Dispose()
        {
        }

        #endregion
    }
    #endregion

    #region xSerializableDictionary

    /// <summary>
    /// Implements a serializable dictionary.
    /// </summary>
    public class UrlSerializableDictionary : solvodexDictionary, ISerializable
    {
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public UrlSerializableDictionary()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public new void Deserialize(string data)
        {
        }

        /// <summary>
        /// Joins escaped key=value pairs with "&amp;", and a null value is written as empty; {"a
        /// b": "x&amp;y", "k": null} gives "a%20b=x%26y&amp;k=". An empty dictionary gives "". Pair
        /// order follows the dictionary's enumeration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public string Serialize() => string.Join("&", System.Linq.Enumerable.Select(this, p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));

    }
    #endregion

    /// <summary>
    /// Allowed once per field or property and not inherited by overriding members; xEnumAsString
    /// and xEnumAsInt carry the same restrictions.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class xNonSerialized : System.Attribute
    {
        private static Type _CachedType;
        /// <summary>
        /// Reads the backing field declared above; each of these attribute classes keeps its own
        /// static copy, shared by all uses of that attribute.
        /// </summary>
        public static Type CachedType
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return default(Type);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class xEnumAsString : System.Attribute
    {
        private static Type _CachedType;
        public static Type CachedType
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return default(Type);
            }
        }
    }

    /// <summary>
    /// Unlike the other attributes, this one targets enum types, and Value is an object, so it can
    /// hold any boxed value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum, Inherited = false, AllowMultiple = false)]
    public sealed class xEnumValueIfNotFound : System.Attribute
    {
        public object Value;
        private static Type _CachedType;
        public static Type CachedType
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return default(Type);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class xEnumAsInt : System.Attribute
    {
        private static Type _CachedType;
        public static Type CachedType
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
            get
            {
                return default(Type);
            }
        }
    }

    #region "Dictionary Receipt"

    /// <summary>
    /// Both constructors pass their arguments straight to Exception, so Message and InnerException
    /// behave as usual.
    /// </summary>
    public class xDuplicateKeyException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public xDuplicateKeyException(string message, Exception innerException) : base(message, innerException)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public xDuplicateKeyException(string message) : base(message)
        {
        }
    }
    /// <summary>
    /// Inherits the hidden Add and the other members of solvodexDictionary.
    /// </summary>
    public class solvodexDictionaryLines : solvodexDictionary
    {
        private EnumLanguage MyLocalization_Language;
        /// <summary>
        /// Takes a string and a language and returns a string; the language field above is stored
        /// next to it.
        /// </summary>
        private Func<string, EnumLanguage, string> MyLocalization_Function;

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public void Localization(EnumLanguage localizationLanguage, Func<string, EnumLanguage, string> localizationFunction)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public void AddLine(string text, string label = "", bool center = false)
        {
        }
    }
    #endregion
}
