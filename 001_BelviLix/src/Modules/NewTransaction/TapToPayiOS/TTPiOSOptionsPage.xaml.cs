/*
 * Declares an empty TTPiOSProcessingPage class and aliases two System.IO types.
 */
using File = System.IO.File;
using FileAccess = System.IO.FileAccess;
namespace BelviLix.Modules.NewTransaction.TapToPayiOS
{
    public class TTPiOSProcessingPage
    {
        public TTPiOSProcessingPage()
        {
        }
    }
}
