/*
 * Builds base options for the CCCapture command with the given xKey.
 */
namespace BelviLix.Domain.Models
{
    public class TransactionCaptureOptions : BaseOptions
    {
        public TransactionCaptureOptions(string xKey) : base(xKey, Common.Commands.CCCapture)
        {
        }
    }
}
