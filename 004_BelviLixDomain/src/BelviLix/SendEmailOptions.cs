using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// Send email option.
    /// </summary>
    public class SendEmailOptions : BaseOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SendEmailOptions"/> class.
        /// </summary>
        /// <param name="xKey">The x key.</param>
        /// <param name="refNum">The reference number.</param>
        /// <param name="email">The email.</param>
        /// <seealso cref="Commands.ReportTransaction"/>
        public SendEmailOptions(string xKey, string refNum, string email) : base(xKey, Commands.ReportTransaction)
        {
            // The receipt flag is sent as the text "1"; email and reference number are added even
            // when null or empty.
            Add("xEmail", email);
            Add("xRefNum", refNum);
            Add("xCustReceipt", 1.ToString());
        }
    }
}
