/*
 * Represents the outcome of a service call: a success flag and an optional ServiceError holding a
 * message, an exception or both. ServiceResult<T> adds a data payload. A BasicExceptionThrown
 * assigned afterwards overrides the outcome that Ok, Error and Exception report. Result reports
 * the outcome as a CommonResults value, using a cause stored by the matching Failure overload.
 */
using System;
using BelviLix.Mobile.Data.Http;

namespace BelviLix.Domain
{
    public class ServiceError
    {
        public string Message { get; set; }
        public Exception Error { get; set; }

        /// <summary>
        /// A null or empty message falls back to the default text. The error is always a new
        /// NoInternetConnectionException.
        /// </summary>
        public static ServiceError NoInternetConnectionMessage(string customMessage = null)
        {
            var message = !string.IsNullOrEmpty(customMessage) ? customMessage : "No interent connection";
            return new ServiceError(message, new NoInternetConnectionException());
        }

        public static ServiceError FromMessage(string message)
        {
            return new ServiceError(message, null);
        }

        public static ServiceError FromError(Exception error)
        {
            return new ServiceError(null, error);
        }

        /// <summary>
        /// Private, so errors are created only through the static factories above.
        /// </summary>
        private ServiceError(string message, Exception error)
        {
            Message = message;
            Error = error;
        }

    }

    /// <summary>
    /// How a payment-engine device answered a request.
    /// </summary>
    public enum CommonResults
    {
        OK,
        DEVICE_IS_OFFLINE,
        KROCS_IS_OFFLINE,
        KROCS_OFFLINE_INVALID_COMPANY_SUB_KEY
    }

    public class ServiceResult
    {
        public bool IsSuccess { get; }
        public ServiceError ErrorMessage { get; }

        /// <summary>
        /// A refusal found after the call (the newer keyed flow's checks); it turns a success into a failure.
        /// </summary>
        public BasicException BasicExceptionThrown { get; set; }

        /// <summary>
        /// Why a code was refused (a wrong or an expired code); None otherwise.
        /// </summary>
        public ServiceErrorTypes ErrorTypeValue { get; set; }

        /// <summary>
        /// A result can report IsSuccess true yet Ok false once BasicExceptionThrown is set.
        /// IsError follows Ok, not IsSuccess.
        /// </summary>
        public bool Ok => IsSuccess && BasicExceptionThrown == null;

        /// <summary>
        /// When a BasicException is set, a new ServiceError wrapping it is built on every access,
        /// and the stored ErrorMessage is ignored.
        /// </summary>
        public ServiceError Error => BasicExceptionThrown != null ? ServiceError.FromError(BasicExceptionThrown) : ErrorMessage;

        public bool IsError => !Ok;

        public bool IsException => Exception != null;

        /// <summary>
        /// Prefers the BasicException, then the exception inside ErrorMessage. It is null when
        /// neither exists, as for a plain message failure.
        /// </summary>
        public Exception Exception => BasicExceptionThrown ?? ErrorMessage?.Error;

        public ServiceResult(bool success, ServiceError errorMessage)
        {
            IsSuccess = success;
            ErrorMessage = errorMessage;
        }

        public static ServiceResult Success()
        {
            return new ServiceResult(true, null);
        }

        public static ServiceResult Failure(ServiceError errorMessage)
        {
            return new ServiceResult(false, errorMessage);
        }

        public static ServiceResult Failure(string errorMessage)
        {
            return new ServiceResult(false, ServiceError.FromMessage(errorMessage));
        }

        public static ServiceResult NoInternetConnection(string customMessage = null)
        {
            return ServiceResult.Failure(ServiceError.NoInternetConnectionMessage(customMessage));
        }

        /// <summary>
        /// The outcome as a payment-engine device reports it: OK on success, else the failure's
        /// cause (a device that does not answer, unless the failure names another).
        /// </summary>
        public CommonResults Result => IsSuccess ? CommonResults.OK : failureResult;

        /// <summary>
        /// Defaults to DEVICE_IS_OFFLINE, so Failure(string) or Failure(ServiceError) reports that
        /// value through Result. Result checks IsSuccess, not Ok.
        /// </summary>
        CommonResults failureResult = CommonResults.DEVICE_IS_OFFLINE;

        public static ServiceResult Failure(CommonResults result, string errorMessage)
        {
            // The object initializer can set the private field only because this factory is inside
            // the class.
            return new ServiceResult(false, ServiceError.FromMessage(errorMessage)) { failureResult = result };
        }


        internal static ServiceResult GenericMessageFailure() => ServiceResult.Failure(ServiceError.FromMessage("An error occurred. Please contact customer support"));
    }

    public class ServiceResult<T> : ServiceResult
    {

        public T Data { get; set; }

        /// <summary>
        /// Protected, so generic results are made only through the static factories or subclasses.
        /// </summary>
        protected ServiceResult(bool success, T data, ServiceError errorMessage) : base(success, errorMessage)
        {
            Data = data;
        }

        public static ServiceResult<T> Success(T data)
        {
            return new ServiceResult<T>(true, data, null);
        }

        /// <summary>
        /// Failure with no error. ErrorMessage, Error and Exception are all null, and Data holds
        /// the given value.
        /// </summary>
        public static ServiceResult<T> Failure(T data)
        {
            return new ServiceResult<T>(false, data, null);
        }

        public static ServiceResult<T> Failure(T data, string errorMessage)
        {
            return new ServiceResult<T>(false, data, ServiceError.FromMessage(errorMessage));
        }

        /// <summary>
        /// Data is default(T): null for reference types and 0 or false for value types.
        /// </summary>
        public static ServiceResult<T> Failure(ServiceError errorMessage)
        {
            return new ServiceResult<T>(false, default(T), errorMessage);
        }

        public static ServiceResult<T> NoInternetConnection(string customMessage = null)
        {
            return ServiceResult<T>.Failure(ServiceError.NoInternetConnectionMessage(customMessage));
        }

        /// <summary>
        /// Runs onSuccess with the data, or onFailure with the error.
        /// </summary>
        public void Switch(Action<T> onSuccess, Action<ServiceError> onFailure)
        {
            // Branches on IsSuccess, not Ok, so a set BasicExceptionThrown still runs onSuccess.
            // onFailure receives ErrorMessage, which is null after Failure(T data).
            if (IsSuccess)
                onSuccess(Data);
            else
                onFailure(ErrorMessage);
        }

        /// <summary>
        /// The same fixed-message failure as the base class version, but typed as
        /// ServiceResult&lt;T&gt; with Data left as default(T).
        /// </summary>
        internal static ServiceResult<T> GenericMessageFailure() => ServiceResult<T>.Failure(ServiceError.FromMessage("An error occurred. Please contact customer support"));
    }

}
