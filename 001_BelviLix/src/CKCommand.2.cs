/*
 * A Command built from an action alone, so the base Command reports it as always executable; its
 * private handler raises CanExecuteChanged through ChangeCanExecute.
 */
using System;
using BelviLix.Mobile.Data.Object.Internal;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BelviLix
{
    public class CKCommand : Command
    {
        public CKCommand(Action execute) : base(execute)
        {
        }

        private void InternetConnectivityService_OnInternetConnectionChanged()
        {
            this.ChangeCanExecute();
        }
    }
}
