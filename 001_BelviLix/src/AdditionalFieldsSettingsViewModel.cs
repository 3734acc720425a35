/*
 * Backs a settings screen with three toggle options, for invoice, email and phone, and each option
 * raises a change notice when the whole option object is replaced. Tapping the left header text
 * clears all stored field settings through the storage passed to the constructor. The restriction
 * check reads the admin flag of the current user from shared client state.
 */
using BelviLix.Domain.Enums;
using System;
using System.Threading.Tasks;

namespace BelviLix
{
    public class AdditionalFieldsSettingsViewModel : BaseViewModel
    {
        private readonly IAdditionalFieldsSettingsStorage Storage;

        public AdditionalFieldsSettingsViewModel(IAdditionalFieldsSettingsStorage storage)
        {
            Storage = storage;
        }

        public override string LeftIcon { get; }
        public override EventHandler LeftIconClick { get; }
        public override string LeftText { get; }

        /// <summary>
        /// Async void so that it fits the EventHandler shape returned by LeftTextClick; it awaits
        /// the storage clear before it returns.
        /// </summary>
        private async void LeftTextClickHandler(object sender, EventArgs e)
        {
            await HardResetApp();
        }
        public override EventHandler LeftTextClick => LeftTextClickHandler;

        /// <summary>
        /// Every additional field goes back to its default.
        /// </summary>
        private Task HardResetApp() => Storage.ClearAll();

        /// <summary>
        /// Someone who is no admin may only turn a field off, after a strong confirmation.
        /// </summary>
        public bool TurnOffPropertyRestricted(BindableTogglableOption option) => !ClientState.CurrentUser.IsAdmin;

        private BindableTogglableOption _invoiceOptions;
        public BindableTogglableOption InvoiceOptions
        {
            get { return _invoiceOptions; }
            // Replacing the option raises a notice for this property only; changes made inside the
            // option object are not announced here.
            set { _invoiceOptions = value; OnPropertyChanged(nameof(InvoiceOptions)); }
        }
        private BindableTogglableOption _emailOptions;
        public BindableTogglableOption EmailOptions
        {
            get { return _emailOptions; }
            set { _emailOptions = value; OnPropertyChanged(nameof(EmailOptions)); }
        }
        private BindableTogglableOption _phoneOptions;
        public BindableTogglableOption PhoneOptions
        {
            get { return _phoneOptions; }
            set { _phoneOptions = value; OnPropertyChanged(nameof(PhoneOptions)); }
        }
    }
}
