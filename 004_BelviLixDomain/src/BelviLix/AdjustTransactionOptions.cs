using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// Data structure for use with <see cref="BaseOptions.Add(string, string)"/>.
    /// </summary>
    /// <seealso cref="BelviLix.Domain.Models.BaseOptions" />
    /// <seealso cref="Commands.CCAdjust"/>
    /// <seealso cref="AdjustTransactionArgs"/>
    public class AdjustTransactionOptions : BaseOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdjustTransactionOptions"/> class.
        /// </summary>
        /// <param name="xKey">The x key.</param>
        /// <param name="referenceNum">Reference number of the transaction to adjust.</param>
        /// <seealso cref="Commands.CCAdjust"/>
        public AdjustTransactionOptions(string xKey, double referenceNum) : base(xKey, Commands.CCAdjust)
        {            
            // The reference number is stored as text through double.ToString(), so its form
            // follows the current culture's number formatting.
            Add("xRefNum", referenceNum.ToString());
        }

        /// <summary>
        /// Description. Maximum length of allowed characters is 250.
        /// </summary>
        public string Description
        {
            set
            {
                // Blank or whitespace values are skipped, so the key is never sent empty; setting
                // a blank value after a real one leaves the earlier value in place.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    Add("xDescription", value);
                }
            }
        }

        /// <summary>
        /// Custom field 01 value. It will be displayed in the web portal.
        /// </summary>
        public string Custom01
        {
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    Add("xCustom01", value);
                }
            }
        }

        /// <summary>
        /// Custom field 02 value. It will not be displayed in the web portal,
        /// but can be returned in reports.
        /// </summary>
        public string Custom02
        {
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    Add("xCustom02", value);
                }
            }
        }

        /// <summary>
        /// Custom field 03 value. It will not be displayed in the web portal,
        /// but can be returned in reports.
        /// </summary>
        public string Custom03
        {
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    Add("xCustom03", value);
                }
            }
        }

        /// <summary>
        /// Order identifying number.
        /// Required length is 20 characters.
        /// </summary>
        public string OrderId
        {
            // Length is not checked here; any non-blank value is sent as given.
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    Add("xOrderID", value);
                }
            }
        }
    }
}
