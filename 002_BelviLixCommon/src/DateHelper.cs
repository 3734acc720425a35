using System.Collections.Generic;
using System.Linq;

namespace BelviLix.Common
{
    public static class DateHelper
    {
        /// <summary>The text with its first letter in upper case ("january" gives "January").</summary>
        public static string FirstLetterToUpper(string text)
            => string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0]) + text.Substring(1);

        /// <summary>The smallest key of the dictionary (the first of a picker's consecutive month or year keys).</summary>
        public static int GetFirstKeyInDictionary(this Dictionary<int, string> dictionary) => dictionary.Keys.Min();
    }
}
