using BelviLix.Common;

namespace IxnoVo
{
    public partial class BelvilixCardReaderCallback
    {
        /// <summary>A reader event for the vendor (CardReaderCallbacksHandler): its code, and its text when it has one.</summary>
        public BelvilixCardReaderCallback() : this(BelviLix.Mobile.SDK.Common.ExternalSDKConstants.ProcessOutOfScope_CardReaderCallbacks.EventCode.InvalidCallback)
        {
        }

        private ExternalSDKConstants.CardReaderCallbacks.EventCode _eventCode;

        internal ExternalSDKConstants.CardReaderCallbacks.EventCode eventCode
        {
            get => _eventCode;
            set
            {
                _eventCode = value;
                Code = value.Code;
            }
        }

        [Foundation.Export("message")]
        public string message { get; internal set; }
    }
}
