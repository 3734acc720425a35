using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// Refund transaction options.
    /// </summary>
    public class TransactionRefundOptions : BaseOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionRefundOptions" /> class.
        /// </summary>
        /// <param name="xKey">The x key.</param>
        /// <seealso cref="Commands.CCRefund"/>
        public TransactionRefundOptions(string xKey) : base(xKey, Commands.CCRefund)
        {
        }
    }
}
