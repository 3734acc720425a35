using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// Related transaction options.
    /// </summary>
    public class TransactionRelatedOptions : BaseOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransactionRelatedOptions" /> class.
        /// </summary>
        /// <param name="xRefNum">The x ref number.</param>
        /// <param name="xKey">The x key.</param>
        /// <seealso cref="Commands.ReportRelated"/>
        public TransactionRelatedOptions(string xRefNum, string xKey) : base(xKey, Commands.ReportRelated)
        {
            // Added as given, with no blank check, unlike the adjust options.
            Add("xRefNum", xRefNum);
        }
    }
}
