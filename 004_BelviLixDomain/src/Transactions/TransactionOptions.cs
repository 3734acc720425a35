/*
 * Assembles the named-field payload for a single card, token, magstripe or check transaction on
 * top of BaseOptions, which receives the key and command. Each constructor validates its own
 * inputs through Guard or ExpirationDateGuard, adds the fields specific to its payment source, and
 * then calls FillWith last to append the shared fields. Amounts and tax are formatted with the
 * en-US culture, so the decimal separator is a period. FillWith skips xName when a constructor
 * already set it and writes every other shared key unconditionally, so constructors keep to keys
 * outside that shared set.
 */
using BelviLix.Data;
using BelviLix.Common;
using BelviLix.Domain.Args;
using BelviLix.Domain.Models;
using System.Globalization;

namespace BelviLix.Domain.Transactions
{
    public class TransactionOptions : BaseOptions
    {
        /// <summary>
        /// Card-number form with an amount: the card number and expiry are validated before any
        /// field is added.
        /// </summary>
        public TransactionOptions(
            string key,
            string cardNumber,
            ExpirationDate expDate,
            Commands command,
            double amount,
            IBaseTransactionArgs args) : base(key, command)
        {
            Guard.IsNullOrWhiteSpace(cardNumber);
            ExpirationDateGuard.Instance.Guard(expDate);

            this.Add("xCardNum", cardNumber);
            this.Add("xExp", expDate.Value);
            // With en-US formatting, 12.5 becomes "12.5" even when the current culture would write
            // "12,5".
            this.Add("xAmount", amount.ToString(CultureInfo.CreateSpecificCulture("en-US")));
            this.FillWith(args);
        }

        /// <summary>
        /// Token form with expiry: the Token itself goes to the guard and to xToken, whereas the
        /// token-and-amount form uses token.Value.
        /// </summary>
        public TransactionOptions(
            string key,
            Token token,
            ExpirationDate expDate,
            Commands command,
            double amount,
            IBaseTransactionArgs args) : base(key, command)
        {
            Guard.IsNullOrWhiteSpace(token);
            ExpirationDateGuard.Instance.Guard(expDate);

            this.Add("xToken", token);
            this.Add("xExp", expDate.Value);
            this.Add("xAmount", amount.ToString(CultureInfo.CreateSpecificCulture("en-US")));
            this.FillWith(args);
        }

        /// <summary>
        /// Reference-number form for commands that act on an earlier transaction; no card, expiry
        /// or amount is written.
        /// </summary>
        public TransactionOptions(
            string key,
            string referenceNumber,
            Commands command,
            IBaseTransactionArgs args) : base(key, command)
        {
            Guard.IsNullOrWhiteSpace(referenceNumber);

            this.Add("xRefNum", referenceNumber);
            this.FillWith(args);
        }

        /// <summary>
        /// Card-number form without an amount, so the payload has no xAmount entry.
        /// </summary>
        public TransactionOptions(
            string key,
            string cardNumber,
            ExpirationDate expDate,
            Commands command,
            IBaseTransactionArgs args) : base(key, command)
        {
            Guard.IsNullOrWhiteSpace(cardNumber);
            ExpirationDateGuard.Instance.Guard(expDate);

            this.Add("xCardNum", cardNumber);
            this.Add("xExp", expDate.Value);
            this.FillWith(args);
        }

        /// <summary>
        /// Magstripe forms validate the track value and, when an amount is given, require it to be
        /// positive through Guard.PositiveNumber before writing anything.
        /// </summary>
        public TransactionOptions(
           string key,
           Magstripe magstripe,
           double amount,
           Commands command,
           IBaseTransactionArgs args) : base(key, command)
        {
            Guard.IsNullOrWhiteSpace(magstripe?.Value);
            Guard.PositiveNumber(amount);

            this.Add("xMagstripe", magstripe.Value);
            this.Add("xAmount", amount.ToString(CultureInfo.CreateSpecificCulture("en-US")));
            this.FillWith(args);
        }

        /// <summary>
        /// Magstripe plus reference number and amount; refNum goes into xRefNum as given.
        /// </summary>
        public TransactionOptions(
           string key,
           Magstripe magstripe,
           double amount,
            string refNum,
           Commands command,
           IBaseTransactionArgs args) : base(key, command)
        {
            Guard.IsNullOrWhiteSpace(magstripe?.Value);
            Guard.PositiveNumber(amount);

            this.Add("xMagstripe", magstripe.Value);
            this.Add("xRefNum", refNum);
            this.Add("xAmount", amount.ToString(CultureInfo.CreateSpecificCulture("en-US")));
            this.FillWith(args);
        }

        /// <summary>
        /// Magstripe-only form that writes neither an amount nor a reference.
        /// </summary>
        public TransactionOptions(
            string key,
           Magstripe magstripe,
           Commands command,
           IBaseTransactionArgs args) : base(key, command)
        {
            Guard.IsNullOrWhiteSpace(magstripe?.Value);

            this.Add("xMagstripe", magstripe.Value);
            this.FillWith(args);
        }

        /// <summary>
        /// Token-and-amount form without expiry; token?.Value is what is guarded and sent.
        /// </summary>
        public TransactionOptions(
            string key,
            Token token,
            double amount,
            Commands command,
            IBaseTransactionArgs args) : base(key, command)
        {
            Guard.IsNullOrWhiteSpace(token?.Value);
            Guard.PositiveNumber(amount);

            this.Add("xToken", token.Value);
            this.Add("xAmount", amount.ToString(CultureInfo.CreateSpecificCulture("en-US")));
            this.FillWith(args);
        }

        /// <summary>
        /// Customer-linked token form: token, expiry, auth code, customer id and user name are all
        /// guarded, and the customer id is written under three keys, xCustomerId, xCustom01 and
        /// xCustID.
        /// </summary>
        public TransactionOptions(string key, string userName, string customerId, Token token, ExpirationDate expDate, Commands command, double amount, string authCode, IBaseTransactionArgs args) : base(key, command)
        {
            Guard.IsNullOrWhiteSpace(token);
            ExpirationDateGuard.Instance.Guard(expDate);
            Guard.IsNullOrWhiteSpace(authCode);
            Guard.IsNullOrWhiteSpace(customerId);
            Guard.IsNullOrWhiteSpace(userName);

            this.Add("xToken", token);
            this.Add("xUserName", userName);
            this.Add("xCustomerId", customerId);
            // xCustom01 can be filled here because FillWith writes only xCustom04 onward.
            this.Add("xCustom01", customerId);
            this.Add("xCustID", customerId);
            this.Add("xExp", expDate.Value);
            this.Add("xAmount", amount.ToString(CultureInfo.CreateSpecificCulture("en-US")));
            this.Add("xAuthCode", authCode);
            this.FillWith(args);
        }

        /// <summary>
        /// Card-number twin of the customer-linked token form, with the same guards and the same
        /// three customer-id keys.
        /// </summary>
        public TransactionOptions(string key, string userName, string customerId, string cardNumber, ExpirationDate expDate, Commands command, double amount, string authCode, IBaseTransactionArgs args) : base(key, command)
        {
            Guard.IsNullOrWhiteSpace(cardNumber);
            ExpirationDateGuard.Instance.Guard(expDate);
            Guard.IsNullOrWhiteSpace(authCode);
            Guard.IsNullOrWhiteSpace(customerId);
            Guard.IsNullOrWhiteSpace(userName);

            this.Add("xCardNum", cardNumber);
            this.Add("xUserName", userName);
            this.Add("xCustomerId", customerId);
            this.Add("xCustom01", customerId);
            this.Add("xCustID", customerId);
            this.Add("xExp", expDate.Value);
            this.Add("xAmount", amount.ToString(CultureInfo.CreateSpecificCulture("en-US")));
            this.Add("xAuthCode", authCode);
            this.FillWith(args);
        }

        /// <summary>
        /// Check form: account details come from ICheckTransactionArgs without guards, and the
        /// account type is written through ToString.
        /// </summary>
        public TransactionOptions(
           string key,
           Commands command,
           double amount,
           ICheckTransactionArgs args) : base(key, command)
        {
            // Setting xName first makes FillWith skip the cardholder name, so the account name is
            // the one sent.
            this.Add("xName", args.AccountName);
            this.Add("xAccount", args.AccountNumber);
            this.Add("xAccountType", args.AccountType.ToString());
            this.Add("xRouting", args.RoutingNumber);
            this.Add("xAmount", amount.ToString(CultureInfo.CreateSpecificCulture("en-US")));
            this.FillWith(args);
        }

        /// <summary>
        /// Appends the fields common to every form. It must run after the constructor's own entries
        /// so that the xName check can see them.
        /// </summary>
        private void FillWith(IBaseTransactionArgs args)
        {
            this.Add("xStreet", args.Address);
            this.Add("xZip", args.PostalCode);

            if (!this.ContainsKey("xName"))
            {
                this.Add("xName", args.CardholderName);
            }

            // Booleans go through ToString, giving "True" or "False".
            this.Add("xCustReceipt", args.SendEmailReceipt.ToString());
            this.Add("xEmail", args.EmailReceiptAddress);
            this.Add("xAllowDuplicate", args.AllowDuplicate.ToString());
            // Only the signature is defaulted to an empty string; other null values are added as
            // null.
            this.Add("xSignature", args.Signature ?? string.Empty);
            this.Add("xUseClientIp", args.UseClientIp.ToString());
            this.Add("xCVV", args.Cvv);
            // Tax uses the same en-US formatting as the amount.
            this.Add("xTax", args.Tax.ToString(CultureInfo.CreateSpecificCulture("en-US")));
            this.Add("xCustom04", args.Custom04);
            this.Add("xCustom05", args.Custom05);
            this.Add("xCustom06", args.Custom06);
            this.Add("xCustom07", args.Custom07);
            this.Add("xCustom08", args.Custom08);
            this.Add("xCustom09", args.Custom09);
            this.Add("xCustom10", args.Custom10);
            this.Add("xCustom11", args.Custom11);
            this.Add("xCustom12", args.Custom12);
            this.Add("xCustom13", args.Custom13);
            this.Add("xCustom14", args.Custom14);
            this.Add("xCustom15", args.Custom15);
            this.Add("xCustom16", args.Custom16);
            this.Add("xCustom17", args.Custom17);
            this.Add("xCustom18", args.Custom18);
            this.Add("xCustom19", args.Custom19);
            this.Add("xCustom20", args.Custom20);
        }
    }
}
