using System;

namespace xCore
{
    public static class Exceptions
    {

        // can't import solvodex.Common because it is compiled after this project.  Therefore, setting a static for the type.
        private static readonly Type IExceptionMetadataType;
    }
    /// <summary>
    /// Carries log-only text beside Message; AdditionalTextToLog never goes into the message
    /// itself.
    /// </summary>
    public class solvodexException : Exception, IExceptionMetadata
    {
        private string _AdditionalTextToLog;
        public string AdditionalTextToLog
        {
            get
            {
                return _AdditionalTextToLog;
            }
        }
        private bool _IsInfoLogLevel;
        public bool IsInfoLogLevel
        {
            get
            {
                return _IsInfoLogLevel;
            }
        }
        private bool _IsExposable;
        public bool IsExposable
        {
            get
            {
                return _IsExposable;
            }
        }

        /// <summary>
        /// created to handle error messages we want to show to users in a way slightly different than out and out errors.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public solvodexException(string message, string additionalTextToLog = "") : base(message: message)
        {
            // Defaults to the empty string; only an explicit null argument stores null.
            _AdditionalTextToLog = additionalTextToLog;
        }

        /// <summary>
        /// Constructor for wrapping solvodexException around a true exception
        /// </summary>
        /// <param name="innerException">Inner exception being encapsulated</param>
        public solvodexException(Exception innerException, string setAdditionalTextToLog = "") : base("", innerException)
        {
            // Message is the empty string here, not the inner message, so the cause is read from
            // InnerException.
            _AdditionalTextToLog = setAdditionalTextToLog;
        }

        /// <summary>
        /// Constructor for wrapping solvodexException around a true exception with a custom message
        /// </summary>
        /// <param name="message">Custome message</param>
        /// <param name="innerException">Inner exception being encapsulated</param>
        public solvodexException(string message, Exception innerException, string setAdditionalTextToLog = "") : base(message, innerException)
        {
            // The message and the inner exception are both kept; the log text defaults to empty.
            _AdditionalTextToLog = setAdditionalTextToLog;
        }
    }


    /// <summary>
    /// Exception explicitly thrown to indicate a function is not implemented here.
    /// </summary>
    public class solvodexExceptionTypeNotSupported : Exception
    {
        /// <summary>
        /// Shared text for callers to pass in; the parameterless constructor does not use it.
        /// </summary>
        public const string msgErrTypeNotSupported = "Type not supported.";
        public solvodexExceptionTypeNotSupported() : base()
        {
        }
        /// <summary>
        /// The message is passed through unchanged; null falls back to the runtime's default text.
        /// </summary>
        public solvodexExceptionTypeNotSupported(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Exception explicitly thrown to communicate a required value isn't available.
    /// </summary>
    public class MissingRequiredValueException : Exception
    {
        public MissingRequiredValueException() : base()
        {
        }

        public MissingRequiredValueException(string message) : base(message)
        {
        }

        public MissingRequiredValueException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Throws only on null; empty strings, zero and DBNull.Value all pass.
        /// </summary>
        public static void ThrowIfNull(object value, string message)
        {
            if (value is null)
                throw new MissingRequiredValueException(message);
        }
    }

    /// <summary>
    /// Exception explicitly thrown to communicate a requested record wasn't found.
    /// </summary>
    public class RecordNotFoundException : Exception
    {
        /// <summary>
        /// There is no inner-exception constructor, so a cause cannot be attached to this type.
        /// </summary>
        public RecordNotFoundException() : base()
        {
        }

        public RecordNotFoundException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Exception explicitly thrown to communicate a value is invalid.
    /// </summary>
    public class InvalidValueException : Exception
    {
        public InvalidValueException() : base()
        {
        }

        public InvalidValueException(string message) : base(message)
        {
        }

        public InvalidValueException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Exception explicitly thrown because the request is refused or denied.
    /// </summary>
    public sealed class RequestNotAllowedException : Exception
    {
        /// <summary>
        /// Lazily cached typeof result; unlocked, so concurrent first reads assign the same Type.
        /// </summary>
        private static Type _CachedType;

        public static Type CachedType
        {
            get
            {
                if (_CachedType is null)
                    _CachedType = typeof(RequestNotAllowedException);
                return _CachedType;
            }
        }

        public RequestNotAllowedException() : base()
        {
        }

        public RequestNotAllowedException(string message) : base(message)
        {
        }

        public RequestNotAllowedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The only constructor takes a message; there is no parameterless or inner-exception form.
    /// </summary>
    public class ItemLockedException : Exception
    {
        public ItemLockedException(string message) : base(message)
        {
        }
    }
}
