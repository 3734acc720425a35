/*
 * Carries a card reader error code and optional extra data, null by default, to error handlers.
 */
using System;

namespace BelviLix
{
    public class OnErrorArgs : EventArgs
    {
        public OnErrorArgs(CardReaderError error, object data = null)
        {
            this.ErrorCode = error;
            this.Data = data;
        }

        public CardReaderError ErrorCode { get; }
        public object Data { get; }
    }
}
