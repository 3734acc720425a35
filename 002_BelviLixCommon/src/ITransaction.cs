/*
 * Holds a card's expiry as ExpirationDate, the ITransaction contract for a gateway result, and
 * IsSuccess, which reads approval from Result. ExpirationDate keeps both the first day of the
 * expiry month and its "MMyy" text. TryCreate validates four-digit text before passing it to
 * Create.
 */
using System;
using System.IO;

namespace BelviLix.Common
{
	public class ExpirationDate
	{
	    public string Value { get; }
	    public DateTime DateValue { get; }

	    /// <summary>
	    /// DateValue keeps the date exactly as given, while Value holds only the month and
	    /// two-digit year, so 2025-09-30 becomes "0925".
	    /// </summary>
	    public ExpirationDate(DateTime date)
	    {
	        this.DateValue = date;

	        var m = date.ToString("MM");
	        var y = date.ToString("yy");

	        this.Value = $"{m}{y}";
	    }

	    /// <summary>
	    /// Returns false with a null result for blank text, text that is not four characters,
	    /// non-numeric text, or a month outside 1 to 12. "1325" fails and "0925" succeeds.
	    /// </summary>
	    public static bool TryCreate(string monthYear, out ExpirationDate createdDate)
	    {
	        bool created = false;

	        createdDate = null;
	        int checker;
	        if (string.IsNullOrWhiteSpace(monthYear) || monthYear.Length != 4 || !int.TryParse(monthYear, out checker))
	            return created;

	        int month;
	        if (!int.TryParse(monthYear.Substring(0, 2), out month) || month < 1 || month > 12)
	            return created;

	        createdDate = ExpirationDate.Create(monthYear);
	        created = true;

	        return created;
	    }

	    /// <summary>
	    /// Checks only for blank text, which returns null. Shorter text, non-digits or a month of 0
	    /// or 13 throw. The year always falls in 2000 to 2099, so "0925" gives September 1, 2025.
	    /// </summary>
	    public static ExpirationDate Create(string monthYear)
	    {
	        if (string.IsNullOrWhiteSpace(monthYear))
	            return null;

	        var month = int.Parse(monthYear.Substring(0, 2));
	        var year = int.Parse(monthYear.Substring(2, 2));
	        year += 2000;

	        return new ExpirationDate(month, year);
	    }

	    public ExpirationDate(int month, int year) : this(new DateTime(year, month, 1))
	    {

	    }
	}

    public static class ITransactionExtension
    {
        public static bool IsSuccess(this ITransaction transaction)
        {
            // Case-sensitive exact match, so "D", "E", "a" or null give false.
            return transaction.Result == "A";
        }
    }

    public interface ITransaction
    {
        string AuthorizedAmount { get; set; }
        string ReferenceNumber { get; set; }
        string AccountNumber { get; set; }

        string AuthenticationCode { get; set; }
        string CVVResult { get; set; }
        DateTime Date { get; set; }
        ExpirationDate ExpirationDate { get; set; }
        string Result { get; set; } // A - approved, D - declined, E - error
        string Status { get; set; }
        string Error { get; set; }
        string ErrorCode { get; set; }

        string Batch { get; set; }
        string AvsResultCode { get; set; }
        string AvsResult { get; set; }
        string CvvResultCode { get; set; }
        string Token { get; set; }
        string MaskedCardNumber { get; set; }
        string CardType { get; set; }
        bool HasToAskForSignature { get; set; }
        string AddressResult { get; set; }
        string Invoice { get; set; }
        string Name { get; set; }
        string Currency { get; set; }
        string EntryMethod { get; set; }
        string RefNumCurrent { get; set; }
    }


}
