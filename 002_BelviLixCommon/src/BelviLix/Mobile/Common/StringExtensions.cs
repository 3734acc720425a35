/*
 * Encodes each UTF-16 char as at least two uppercase hex digits, so "A1" gives "4131" and "€"
 * gives "20AC".
 */
using System.Text;

namespace BelviLix.Mobile.Common
{
    public static class StringExtensions
    {
        public static string ToHex(this string input)
        {
            StringBuilder hexOutput = new StringBuilder();

            foreach(char item in input)
            {
                hexOutput.AppendFormat("{0:X2}", (int)item);
            }

            return hexOutput.ToString().Trim();
        }
    }
}
