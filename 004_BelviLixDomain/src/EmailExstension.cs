using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BelviLix.Domain
{
    /// <summary>
    /// Email parsing and joining helpers for comma-separated address lists.
    /// </summary>
    public static class EmailExstension
    {
        /// <summary>
        /// One or more addresses, each optionally ending in a comma, with a final label of 2 to 63
        /// letters.
        /// </summary>
        public const string EmailRegex =
            "^([a-zA-Z0-9!#$%&'*+\\/=?^_{|}~-]+(\\.[a-zA-Z0-9!#$%&'*+\\/=?^_{|}~-]+)*@[a-zA-Z0-9-]+(\\.[a-zA-Z0-9-]+)*(\\.[a-zA-Z]{2,63})[,]?)+$";

        /// <summary>
        /// Try parse <paramref name="emails"/> to emails
        /// </summary>
        /// <param name="emails"></param>
        /// <param name="outEmails"></param>
        /// <returns>true if parse is successful</returns>
        public static bool TryParseToEmails(string emails, out List<string> outEmails)
        {
            // Always assigned first, so callers get an empty list on failure, but it may already
            // hold earlier valid addresses when a later one fails.
            outEmails = new List<string>();
            if (string.IsNullOrWhiteSpace(emails))
            {
                return false;
            }

            // Split never returns null or an empty array, so the following check never fires.
            var individualEmails = emails.Split(',');
            if (individualEmails == null || !individualEmails.Any())
            {
                return false;
            }

            foreach (var email in individualEmails)
            {
                if (!string.IsNullOrWhiteSpace(email) && Regex.IsMatch(email.Trim(), EmailRegex,
                        RegexOptions.CultureInvariant))
                {
                    outEmails.Add(email.Trim());
                }
                else
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Convert email list to one string. For example:
        /// var emails = {"mail1@email.com","mail2@email.com"}, separator = ';' ==> result string = "mail1@email.com;mail2@email.com"
        /// </summary>
        /// <param name="emails">The email list</param>
        /// <param name="separator">The separator character separates the emails</param>
        /// <returns>Returns <see cref="string"/>. Returns empty string if emails is empty list</returns>
        public static string ConvertEmailListToOneString(List<string> emails, char separator)
        {
            string retEmails = "";

            // Throws on a null list; an empty list gives an empty string.
            foreach (var item in emails)
            {
                retEmails += item + separator;
            }

            retEmails = retEmails.TrimEnd(separator);
            return retEmails;
        }
    }
}
