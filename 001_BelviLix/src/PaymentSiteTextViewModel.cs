/*
 * Backs a popup that texts a payment link to a phone number the user enters. The SMS service and
 * the link are fixed at construction. The phone number arrives through a write-only property. The
 * send command passes the trimmed number and the link's absolute URI to the service and raises the
 * Sending flag while the call runs. The tooltip command only hides the tooltip frame, and the
 * close command awaits a dispatch to the main thread.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System;
using Xamarin.Forms;

namespace BelviLix
{
    public class PaymentSiteTextViewModel : BaseViewModel
    {
        private ISendSMSService sendPaymentRequestViaSMSService;
        private Uri paymentLink;

        /// <summary>
        /// Both values are stored as given. HandleSendText dereferences each without a null check,
        /// so both must be non-null before a send.
        /// </summary>
        public PaymentSiteTextViewModel(ISendSMSService sendPaymentRequestViaSMSService, Uri paymentLink)
        {
            this.sendPaymentRequestViaSMSService = sendPaymentRequestViaSMSService;
            this.paymentLink = paymentLink;
        }

        private string _phoneNumber;
        public string PhoneNumber
        {
            set
            {
                _phoneNumber = value;
            }
        }

        private bool _sending;
        public bool Sending
        {
            set
            {
                _sending = value;
            }
        }

        private bool _isTooltipMessageFrameVisible;
        public bool IsTooltipMessageFrameVisible
        {
            set
            {
                _isTooltipMessageFrameVisible = value;
            }
        }

        #region Commands

        private readonly Command _sendTextCommand;
        public Command SendTextCommand => _sendTextCommand ?? new Command(HandleSendText);

        private readonly Command _closePopupCommand;
        public Command ClosePopupCommand => _closePopupCommand ?? new Command(HandleClosePopup);

        private readonly Command _closeTooltipsCommand;
        public Command CloseTooltipsCommand => _closeTooltipsCommand ?? new Command(CloseTooltips);

        /// <summary>
        /// async void because Command calls it as an Action, so exceptions raised after an await
        /// are not seen by the command.
        /// </summary>
        private async void HandleSendText()
        {
            // Only null is rejected: an empty or blank number still reaches the service, trimmed
            // to an empty string.
            if (_phoneNumber == null)
            {
                return;
            }
            Sending = true;
            // The phone number must be set before sending. Nothing is sent while it is unset. Only
            // surrounding whitespace is removed, not formatting.
            ServiceResult<SendSMSResponse> sendSMSResult = await sendPaymentRequestViaSMSService.SendPaymentRequestSMS(_phoneNumber.Trim(), paymentLink.AbsoluteUri);
            // Switch runs one branch for the result. The failure branch clears Sending on the main
            // thread, and its async lambda is not awaited here.
            sendSMSResult.Switch(onSuccess =>
            {
            },
            async onFailure =>
            {
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    Sending = false;
                });
            });
            // Sending is cleared on both outcomes once the service call returns, so after a
            // failure it is set to false twice.
            Sending = false;
            await Device.InvokeOnMainThreadAsync(() =>
            {
            });
        }

        private async void HandleClosePopup()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {

            });
        }

        /// <summary>
        /// Public, so it can be called directly as well as through CloseTooltipsCommand.
        /// </summary>
        public void CloseTooltips()
        {
            IsTooltipMessageFrameVisible = false;
        }

        #endregion
    }
}
