/*
 * Holds merchant account details copied from a key-validation DTO. FromDto copies each field
 * across one to one.
 */
using System;
using BelviLix.Data;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.Data.Dto;

namespace BelviLix.Domain.Models
{
    public class ValidationInfo
    {
        public bool ACHEnabled { get; set; }
        public string MerchantState { get; set; }
        public int MerchantId { get; set; }
        public DateTime AccountCreationDate { get; set; }
        public string MerchantCurrency { get; set; }

        public static ValidationInfo FromDto(ValidateKeyDto validateKey)
        {
            // Both checks come before any field is read.
            Guard.ThrowInNonRelease<ArgumentNullException>(validateKey == null, "account is null");
            Guard.ThrowInNonRelease<ArgumentException>(validateKey.IsInactive(), "account is inactive. This is application logic error.");

            ValidationInfo v = new ValidationInfo();
            v.ACHEnabled = validateKey.xACHEnabled;
            v.MerchantState = validateKey.xMerchantState;
            v.MerchantId = validateKey.xMerchantID;
            // A missing creation date becomes default(DateTime), which is DateTime.MinValue,
            // rather than null.
            v.AccountCreationDate = validateKey.xAccountCreationDate?.Value ?? default(DateTime);
            v.MerchantCurrency = validateKey.xMerchantCurrency;
            return v;
        }
    }
}
