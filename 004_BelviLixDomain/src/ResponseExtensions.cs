using BelviLix.Common;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Mobile.Data.Http;

namespace BelviLix.Domain
{
    /// <summary>
    /// Builds error results from gateway responses, using RefNum and Error when the response and
    /// its data exist.
    /// </summary>
    public static class ResponseExtensions
    {
        /// <summary>
        /// Creates service error result with refnum from inner <see cref="BaseResponse.RefNum"/>
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <param name="apiResponse"></param>
        /// <returns></returns>
        public static ServiceResult<I> CreateServiceErrorResultWithRefNum<I>(this RestResult<I> apiResponse)
            where I : BaseResponse
        {
            // Only the reference number is carried; the error text is null even when the response
            // has one.
            return ServiceResultErrorProducer.Create<I>(apiResponse?.Data?.RefNum, (string) null);
        }

        /// <summary>
        /// Creates service error result with refnum and message from inner <see cref="BaseResponse.Error"/>
        /// </summary>
        /// <typeparam name="I"></typeparam>
        /// <typeparam name="O"></typeparam>
        /// <param name="apiResponse"></param>
        /// <returns></returns>
        public static ServiceResult<O> CreateServiceErrorResultWithRefNum<I, O>(this RestResult<I> apiResponse)
            where I : BaseResponse where O : class
        {
            // Takes the response's own Error text, which may be null.
            return ServiceResultErrorProducer.Create<O>(apiResponse?.Data?.RefNum,
                apiResponse?.Data?.Error);
        }

        /// <summary>
        /// Creates service error result with refnum and message from inner <see cref="BaseResponse.Error"/>
        /// </summary>
        /// <param name="apiResponse">The API <see cref="BaseResponse"/> response</param>
        /// <returns></returns>
        public static ServiceResult CreateServiceErrorResultWithRefNum(this RestResult<BaseResponse> apiResponse)
        {
            return ServiceResultErrorProducer.Create(apiResponse?.Data?.RefNum, apiResponse?.Data?.Error);
        }

        /// <summary>
        /// Creates service error result with refnum from <see cref="BaseResponse.RefNum"/> and custom error<br></br>
        /// </summary>
        /// <typeparam name="I">Response class that inherits <see cref="BaseResponse"/></typeparam>
        /// <typeparam name="O">Result data type</typeparam>
        /// <param name="apiResponse">The api response</param>
        /// <param name="error">Custom error message</param>
        /// <returns></returns>
        public static ServiceResult<O> CreateServiceErrorResultWithRefNum<I, O>(this RestResult<I> apiResponse,
            string error)
            where I : BaseResponse where O : class
        {
            // A blank custom error is replaced by a fixed support message, so these overloads
            // always carry some text.
            string errorMessage = !string.IsNullOrWhiteSpace(error)
                ? error
                : "An error occurred. Please contact customer support";
            return ServiceResultErrorProducer.Create<O>(apiResponse?.Data?.RefNum, errorMessage);
        }

        /// <summary>
        /// Creates service error result with refnum from <see cref="BaseResponse.RefNum"/> and custom error<br></br>
        /// </summary>
        /// <param name="apiResponse">The api response</param>
        /// <param name="error">Custom error message</param>
        /// <returns></returns>
        public static ServiceResult<O> CreateServiceErrorResultWithRefNum<O>(this RestResult<O> apiResponse,
            string error) where O :  BaseResponse
        {
            // Same fallback as above, for callers whose result type is the response type itself.
            string errorMessage = !string.IsNullOrWhiteSpace(error)
                ? error
                : "An error occurred. Please contact customer support";
            return ServiceResultErrorProducer.Create<O>(apiResponse?.Data?.RefNum, errorMessage);
        }
    }
}
