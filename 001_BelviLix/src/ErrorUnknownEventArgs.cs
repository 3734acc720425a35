/*
 * Event arguments exposing an error message from the constructor through a read-only public
 * property, which is backed by a private getter-only property.
 */
using System;

namespace BelviLix
{
    public class ErrorUnknownEventArgs : EventArgs
    {
        private string errorMsg { get; }

        public ErrorUnknownEventArgs(string errorMsg)
        {
            this.errorMsg = errorMsg;

        }

        public string ErrorMessage
        {
            get { return errorMsg; }
        }

    }
}
