/*
 * Custom exception carrying a message and, optionally, the exception that caused it as its inner
 * exception.
 */
using System;

namespace BelviLix.Mobile.Data.Http
{
    public class BelviLixHttpException : Exception
    {
        public BelviLixHttpException(string message) : base(message)
        {
        }

        public BelviLixHttpException(string message, Exception ex) : base(message, ex)
        {

        }
    }
}
