/*
 * Void request keyed by reference number and fixed to CCVoidRelease; the arguments take the
 * reference before the key.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Transactions
{
    public class VoidTransactionOptions : BaseOptions
    {
        public VoidTransactionOptions(string xRefNum, string xKey) : base(xKey, Commands.CCVoidRelease)
        {
            this.Add("xRefNum", xRefNum);
        }
    }
}
