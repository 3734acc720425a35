namespace BelviLix
{
    /// <summary>
    /// What the MFA set-up's views and its log-in variant call: whether setup may be skipped, the
    /// phone number tip, and closing the setup popup.
    /// </summary>
    public partial class SetupMFAViewModel
    {
        /// <summary>
        /// False from settings, where setting up MFA is optional.
        /// </summary>
        public virtual bool IsMFARequired => false;

        private bool _isPhoneNumberTipVisible;

        public bool IsPhoneNumberTipVisible
        {
            get => _isPhoneNumberTipVisible;
            private set => SetProperty(ref _isPhoneNumberTipVisible, value);
        }

        public void TogglePhoneNumberTip() => IsPhoneNumberTipVisible = !_isPhoneNumberTipVisible;

        protected void OnClosePopupProcess() => HandleClosePopup();
    }
}
