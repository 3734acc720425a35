/*
 * Declares the exception types raised by operations in this namespace, one class per kind of
 * failure. Each derives directly from Exception and only forwards a message to the base
 * constructor, so there is no shared base type to catch them by; callers must catch each type by
 * name or catch Exception. The parameterless constructors leave the message to the default that
 * the base class supplies.
 */
using System;
namespace xCore
{
    public class RequestThrottledException : Exception
    {
        public RequestThrottledException()
        {
        }

        public RequestThrottledException(string message)
            : base(message)
        {
        }
    }

    public class ResponseException : Exception
    {
        public ResponseException()
        {
        }

        public ResponseException(string message)
            : base(message)
        {
        }
    }

    public class UserCanceledException : Exception
    {
        public UserCanceledException()
        {
        }

        public UserCanceledException(string message)
            : base(message)
        {
        }

    }

    public class CancelationException : Exception
    {
        public CancelationException()
        {
        }

        public CancelationException(string message)
            : base(message)
        {
        }
    }

    public class DecryptionException : Exception
    {
        public DecryptionException()
        {
        }

        public DecryptionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the original failure as InnerException, so its type and stack trace survive the
        /// wrap.
        /// </summary>
        public DecryptionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Offers only a message constructor, so every instance carries a message from the caller.
    /// </summary>
    public class solvodexExceptionNoSlack : Exception
    {
        public solvodexExceptionNoSlack(string message)
            : base(message)
        {
        }

    }
    public class AccountSetupException : Exception
    {
        public AccountSetupException()
        {
        }

        public AccountSetupException(string message)
            : base(message)
        {
        }
    }

    public class AccountUpdaterException : Exception
    {
        public AccountUpdaterException(string message)
            : base(message)
        {
        }

    }

    public class FailedSaveException : Exception
    {
        /// <summary>
        /// The parameterless form supplies the fixed message "Failed to save" instead of the base
        /// default.
        /// </summary>
        public FailedSaveException()
            : base("Failed to save")
        {
        }

        public FailedSaveException(string message)
            : base(message)
        {
        }
    }

    public class FailedOperationException : Exception
    {
        public FailedOperationException()
        {
        }

        public FailedOperationException(string message)
            : base(message)
        {
        }
    }
    public class CommandNotSupportedException : Exception
    {
        public CommandNotSupportedException()
        {
        }

        public CommandNotSupportedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Builds the message from the enum member's name; for a member named ABC the text is
        /// "Command : ABC is not yet support".
        /// </summary>
        public CommandNotSupportedException(xGateway.EnumCommandType command)
            : base("Command : " + command.ToString() + " is not yet support")
        {
        }
    }

    /// <summary>
    /// Like AccountUpdaterException and InvalidJsonException, this type has no parameterless
    /// constructor.
    /// </summary>
    public class InvalidApplicationException : Exception
    {
        public InvalidApplicationException(string message)
            : base(message)
        {
        }
    }

    public class InvalidJsonException : Exception
    {
        public InvalidJsonException(string message) : base(message)
        {
        }
    }

}
