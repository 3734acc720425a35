/*
 * Carries no message or data of its own; only its type tells a catch block what happened.
 */
using System;

namespace BelviLix.Mobile.Data
{
    public class RefreshTokenIsExpiredException : Exception
    {
        public RefreshTokenIsExpiredException()
        {
        }
    }
}
