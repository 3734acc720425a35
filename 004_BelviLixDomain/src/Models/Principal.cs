using BelviLix.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviLix.Domain.Models
{
    /// <summary>
    /// Represent the signed in merchant with all his valid keys
    /// </summary>
    public class Principal : PrincipalSimple
    {
        /// <summary>
        /// Gets all valid keys
        /// </summary>
        public ICollection<ValidAuthItem> ValidKeys { get; }
        /// <summary>
        /// Gets the currently selected key
        /// </summary>
        public ValidAuthItem CurrentKey { get; private set; }

        /// <summary>
        /// Create new instance of principal
        /// </summary>
        /// <param name="currentKey">Currently selected key</param>
        /// <param name="validKeys">All valid keys</param>
        [Newtonsoft.Json.JsonConstructor]
        public Principal(ValidAuthItem currentKey, ICollection<ValidAuthItem> validKeys) : base(currentKey, currentKey.ValidationInfo.MerchantId.ToString(), false)
        {
            // A null or empty key list is rejected here; the base constructor has already
            // dereferenced currentKey, so a null current key fails there first.
            Data.Guard.EmptyCollection(validKeys);
            Data.Guard.NotNull(currentKey);
            ValidKeys = validKeys;
            CurrentKey = currentKey;
        }

        /// <summary>
        /// Sets a new current key, if it is one of the valid keys
        /// </summary>
        /// <param name="newKey">Key to select</param>
        public bool SetNewCurrentKey(ValidAuthItem newKey)
        {
            // Keys are matched by their Key value, not by reference, so a different instance
            // carrying the same key is accepted and becomes the current key.
            if (newKey?.Key == null)
                return false;
            if (!ValidKeys.Any(k => k != null && k.Key != null && k.Key.Equals(newKey.Key)))
                return false;
            CurrentKey = newKey;
            return true;
        }

        /// <summary>
        /// Gets if the current merchant works in canadian dollars
        /// </summary>
        public bool IsCanadian()
        {
            if (CurrentKey != null && !string.IsNullOrEmpty(CurrentKey.ValidationInfo?.MerchantCurrency))
            {
                // Comparison is case-insensitive, so "CAD", "Cad" and "cad" all count; a null or
                // empty currency is never Canadian.
                if (CurrentKey.ValidationInfo.MerchantCurrency.ToLowerInvariant() == "cad")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gets if the current account was created before seven months ago, but not before December 2020
        /// </summary>
        public bool isOlderThanSevenMonths()
        {
            // Throws when there is no current key or no validation info, instead of returning
            // false.
            if (CurrentKey != null && CurrentKey.ValidationInfo != null)
            {
                DateTime sevenMonthsAgo = DateTime.Now.AddMonths(-7);
                DateTime minimumDate = new DateTime(2020, 12, 1);
                // The cutoff is the later of seven months ago and the fixed minimum date. For
                // example, if now is 2021-03-15, seven months ago is 2020-08-15, so the cutoff
                // becomes 2020-12-01.
                DateTime limit = sevenMonthsAgo.CompareTo(minimumDate) >= 0 ? sevenMonthsAgo : minimumDate;
                // Uses local time for the cutoff, and an account created exactly on the cutoff is
                // not older.
                return DateTime.Compare(CurrentKey.ValidationInfo.AccountCreationDate, limit) < 0;
            }
            else
                throw new NotSupportedException("Current key don't exists");
        }
    }
}
