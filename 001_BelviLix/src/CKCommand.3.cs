/*
 * Re-evaluates the command's executability whenever internet connectivity changes, by raising
 * CanExecuteChanged so bound controls re-query CanExecute.
 */
using Microsoft.Maui.Controls;

namespace BelviLix
{
    public partial class CKCommand : Command
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InternetConnectivityService_OnInternetConnectionChanged()
        {
            ChangeCanExecute();
        }
    }
}
