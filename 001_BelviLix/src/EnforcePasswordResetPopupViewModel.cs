/*
 * View model for a popup built on PopupViewModel that holds a reference to a LoginViewModel; its
 * constructor is private, so instances can only be created from code within the class.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Handle EnforcePasswordReset flow.
    /// </summary>
    public class EnforcePasswordResetPopupViewModel : PopupViewModel
    {
        #region Private Variables

        private LoginViewModel loginParent;

        #endregion

        #region LoginParent

        /// <summary>
        /// Write-only, since it has a setter and no getter: the parent can be assigned but not read
        /// back through this property.
        /// </summary>
        private LoginViewModel LoginParent
        { set => loginParent = value; }

        #endregion

        #region Constructors

        private EnforcePasswordResetPopupViewModel(
            LoginViewModel parent)
        {
        }

        #endregion

        #region OnManagedDispose

        /// <summary>
        /// OnManagedDispose.
        /// </summary>
        public override void OnManagedDispose()
        {
        }

        #endregion
    }
}
