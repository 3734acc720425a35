/*
 * Carries a notification's type, whether it has already been opened once and whether it should be
 * shown; all three properties are write-only, so the stored values are readable only inside the
 * class.
 */
using System.Runtime.CompilerServices;

namespace BelviLix.Common
{
    public class NotificationInfo
    {
        #region Fields

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private NotificationType _notificationType;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _isOpenOnce;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _show;

        #endregion

        #region Properties

        public NotificationType NotificationType
        {
            set => _notificationType = value;
        }

        public bool IsNotificationOpenedOnce
        {
            set => _isOpenOnce = value;
        }

        public bool ShowNotification
        {
            set => _show = value;
        }
        #endregion

    }
}
