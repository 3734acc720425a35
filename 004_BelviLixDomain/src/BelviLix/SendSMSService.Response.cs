/*
 * Gives each SMS request its origin and referer headers and turns replies and exceptions into
 * ServiceResults, logging whatever failed.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Data;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Mobile.Data.Http;

namespace BelviLix
{
    /// <summary>
    /// The reply half of SendSMSService: the request headers, and how a reply or an exception
    /// becomes the ServiceResult the callers get.
    /// </summary>
    public partial class SendSMSService
    {
        /// <summary>
        /// Both headers carry the application's software name; the result is already complete, with
        /// nothing awaited.
        /// </summary>
        private Task<Headers[]> GetHeaders()
        {
            return Task.FromResult(new Headers[]
            {
                new Headers("origin", ApplicationSettings.SoftwareName),
                new Headers("referer", ApplicationSettings.SoftwareName),
            });
        }

        /// <summary>
        /// Checked in order: success returns the data, then a missing connection gets its own
        /// result, and anything else is logged and becomes a failure. A null response falls through
        /// to a failure built from a null exception.
        /// </summary>
        private ServiceResult<T> CheckResponse<T>(RestResult<T> response, Methods method) where T : class
        {
            if (response != null && response.IsSuccessful)
                return ServiceResult<T>.Success(response.Data);

            if (response != null && response.IsNoInternetException())
                return ServiceResult<T>.NoInternetConnection();

            logger?.LogMessage($"{method} failed: {response?.Exception?.Message}");
            return ServiceResult<T>.Failure(ServiceError.FromError(response?.Exception));
        }

        /// <summary>
        /// The exception is only logged; callers get a generic failure with none of its details.
        /// </summary>
        private Task<ServiceResult<T>> GetException<T>(Exception ex) where T : class
        {
            logger?.LogError(ex);
            return Task.FromResult(ServiceResult<T>.GenericMessageFailure());
        }

        private Task LogException(Exception ex, TransactionBase response)
        {
            // The logger may be null, in which case nothing is recorded.
            logger?.LogError(ex);
            return Task.CompletedTask;
        }
    }
}
