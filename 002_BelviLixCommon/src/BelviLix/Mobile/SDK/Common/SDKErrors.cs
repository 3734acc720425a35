/*
 * Holds the message, trace and nested inner record used to log an exception, and lazily walks an
 * exception's chain of inner exceptions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common
{
    public class ExceptionLog
    {
        private string _message;
        private string _trace;
        private ExceptionLog _innerException;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExceptionLog()
        {
        }

        public string Message
        {
            set => _message = value;
        }

        public string Trace
        {
            set => _trace = value;
        }

        public ExceptionLog InnerException
        {
            set => _innerException = value;
        }
    }

    public static partial class SDKErrors
    {
        public static IEnumerable<Exception> GetExceptionChain(Exception initial)
        {
            Exception current = initial;
            // The walk stops at a null link, or at an exception whose InnerException is itself,
            // which would otherwise repeat forever. A null initial exception yields nothing.
            while (current != null && current != current.InnerException)
            {
                yield return current;
                current = current.InnerException;
            }
        }
    }
}
