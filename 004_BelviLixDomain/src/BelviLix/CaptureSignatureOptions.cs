using System;
using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix
{
    /// <summary>
    /// Capture signature options.
    /// </summary>
    /// <seealso cref="BaseOptions" />
    public class CaptureSignatureOptions : AdjustTransactionOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CaptureSignatureOptions"/> class.
        /// </summary>
        /// <param name="xKey">The x key.</param>
        /// <param name="referenceNum">
        /// Reference number of the transaction to adjust.
        /// </param>
        /// <param name="bytes">Array of bytes of signature image.</param>
        /// <seealso cref="Commands.CCAdjust"/>
        public CaptureSignatureOptions(string xKey, double referenceNum, byte[] bytes) :
            base(xKey, referenceNum)
        {
            // Convert.ToBase64String throws on a null array, so a signature must be supplied; an
            // empty array gives an empty string.
            var b64String = Convert.ToBase64String(bytes);
            Add("xSignature", b64String);
        }
    }
}
