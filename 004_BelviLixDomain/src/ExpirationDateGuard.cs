/*
 * Checks that an ExpirationDate value is exactly four digit characters, through one shared
 * instance created on first access.
 */
using System.Linq;
using BelviLix.Common;
using BelviLix.Data;

namespace BelviLix.Domain
{
    public class ExpirationDateGuard:IGuardProvider<ExpirationDate>
    {
        private static ExpirationDateGuard _instance;
        public static ExpirationDateGuard Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ExpirationDateGuard();
                }
                return _instance;
            }
        }
		public bool Guard(ExpirationDate instance)
		{
		    var value = instance.Value;
		    if (string.IsNullOrWhiteSpace(value))
		        return false;
		    // Length is checked before the digit scan, so "12/25" fails here while "1225" goes on.
		    if (value.Length != 4)
		        return false;
		    // Rejects a four-character value with any non-digit, such as "12a5".
		    if (value.Any(c => !char.IsDigit(c)))
		        return false;
		    return true;
		}
	}
}
