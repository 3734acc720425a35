using System.Runtime.CompilerServices;
using BelviLix.Common;

namespace IxnoVo
{
    internal partial class CardReaderCallback
    {
        /// <summary>A connect that timed out, and a card read that failed, reach the vendor as errors with their text.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnCardReaderConnectingTimeout()
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_ERROR, "Card reader connecting timeout");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnCardReadError(ISDKCardReadError _event)
        {
            CardReaderCallbacksHandler.RaiseCallback(BelviLix.Common.ExternalSDKConstants.CardReaderCallbacks.EventCode.ON_ERROR, _event.ToString());
        }
    }
}
