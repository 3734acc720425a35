// The members of solvodexDictionary (ymwDictionary) that 009_xCore's files call and no file defines:
// parsing of the gateway's one-line answer (a=1&b=2), case-insensitive lookups and the receipt line lists.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;

namespace xCore
{
    public partial class solvodexDictionary
    {
        public solvodexDictionary()
        {
        }

        /// <summary>Line lists of the answer: a key written as Name[n] is line n of the list Name.</summary>
        public LineListSet DictionaryLines { get; } = new LineListSet();

        /// <summary>The plain values and the line lists under one set of keys.</summary>
        public Dictionary<string, object> DictionaryCombined
        {
            get
            {
                var combined = new Dictionary<string, object>();
                foreach (var pair in this) combined[pair.Key] = pair.Value;
                foreach (var list in DictionaryLines.DictionaryLineLists.DictionaryLineListsKey) combined[list.Key] = list.Value.DictionaryLines;
                return combined;
            }
        }

        /// <summary>The key as it is stored that matches key in any letter case (plain values first, then line lists).</summary>
        public string xGetKeyCI(string key, bool throwIfMissing)
        {
            var found = DictionaryCombined.Keys.FirstOrDefault(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase));
            if (found == null && throwIfMissing) throw new KeyNotFoundException(key);
            return found;
        }

        public class LineListSet
        {
            public LineLists DictionaryLineLists { get; } = new LineLists();
        }

        public class LineLists
        {
            public Dictionary<string, solvodexDictionaryLineList> DictionaryLineListsKey { get; } = new Dictionary<string, solvodexDictionaryLineList>();
        }
    }

    /// <summary>One named line list of a solvodexDictionary.</summary>
    public class solvodexDictionaryLineList
    {
        public solvodexDictionaryLines DictionaryLines { get; } = new solvodexDictionaryLines();
    }

    public static class solvodexDictionaryExtensions
    {
        /// <summary>
        /// Parses the gateway's answer: UTF-8 text of URL-encoded key=value pairs joined by '&amp;'.
        /// A later pair replaces an earlier one of the same key; Name[n]=text adds a line to the list Name.
        /// </summary>
        public static solvodexDictionary ToymwDictionary(this byte[] data)
        {
            var dictionary = new solvodexDictionary();
            if (data == null) return dictionary;
            foreach (var pair in Encoding.UTF8.GetString(data).Trim().Split('&'))
            {
                if (pair.Length == 0) continue;
                var equals = pair.IndexOf('=');
                var key = WebUtility.UrlDecode(equals < 0 ? pair : pair.Substring(0, equals));
                var value = equals < 0 ? "" : WebUtility.UrlDecode(pair.Substring(equals + 1));
                var open = key.IndexOf('[');
                if (open > 0 && key.EndsWith("]"))
                {
                    var lists = dictionary.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey;
                    var name = key.Substring(0, open);
                    if (!lists.TryGetValue(name, out var list)) lists[name] = list = new solvodexDictionaryLineList();
                    list.DictionaryLines[key.Substring(open + 1, key.Length - open - 2)] = value;
                }
                else
                {
                    dictionary[key] = value;
                }
            }
            return dictionary;
        }

        /// <summary>Position of key (any letter case) among the combined keys of the AdditionalParameters, or -1.</summary>
        public static int ContainsKeyCI(this IymwDictionary dictionary, string key)
        {
            var keys = dictionary.AdditionalParameters?.DictionaryCombined.Keys.ToList() ?? new List<string>();
            return keys.FindIndex(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase));
        }

        public static string xGetStringCI(this solvodexDictionary dictionary, string key)
        {
            foreach (var pair in dictionary)
                if (string.Equals(pair.Key, key, StringComparison.OrdinalIgnoreCase)) return pair.Value;
            return null;
        }

        public static bool xGetBooleanCI(this solvodexDictionary dictionary, string key)
            => bool.TryParse(dictionary.xGetStringCI(key), out var value) && value;

        public static decimal xGetDecimalCI(this solvodexDictionary dictionary, string key)
            => decimal.TryParse(dictionary.xGetStringCI(key), NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : 0;

        public static int xGetInt32CI(this solvodexDictionary dictionary, string key)
            => int.TryParse(dictionary.xGetStringCI(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0;

        public static solvodexDictionaryLines xGetListCI(this solvodexDictionary dictionary, string key)
            => dictionary.DictionaryLines.DictionaryLineLists.DictionaryLineListsKey
                .FirstOrDefault(l => string.Equals(l.Key, key, StringComparison.OrdinalIgnoreCase)).Value?.DictionaryLines;

        /// <summary>The lines in their order, joined by separator; null for a list that is not there.</summary>
        public static string xToString(this solvodexDictionaryLines lines, string separator)
            => lines == null ? null : string.Join(separator, lines.Values);

        /// <summary>One "key: value" per line (or "key=value" pairs on one line), indented by indent spaces.</summary>
        public static string ToDebugString(this solvodexDictionary dictionary, bool singleLine, int indent)
        {
            var pad = new string(' ', indent);
            return singleLine
                ? pad + string.Join(", ", dictionary.Select(p => p.Key + "=" + p.Value))
                : string.Join(Environment.NewLine, dictionary.Select(p => pad + p.Key + ": " + p.Value));
        }
    }
}
