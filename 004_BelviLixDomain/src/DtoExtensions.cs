/*
 * Builds a ServiceResult error from a failed API DTO or REST result by passing its xRefNum, plus
 * an optional message, to ServiceResultErrorProducer.Create. Every overload uses null-conditional
 * access, so a null DTO, result or Data gives a null reference number instead of throwing. The
 * overloads differ in where the message comes from: a caller argument, the DTO's own xError, or an
 * explicit null.
 */
using BelviLix.Common;
using BelviLix.Mobile.Data.Dto;
using BelviLix.Mobile.Data.Dto.HttpRequest;
using BelviLix.Mobile.Data.Http;

namespace BelviLix.Domain
{
    public static class DtoExtensions
    {
        /// <summary>
        /// The caller's struct value D becomes the data carried by the error result, next to the
        /// message.
        /// </summary>
        public static  ServiceResult<D> CreateServiceErrorResultWithRefNum<I, D>(this I apiDto, D data, string error)
            where I : BaseDto where D : struct
        {
            return ServiceResultErrorProducer.Create(apiDto?.xRefNum, data, error);
        }

        public static  ServiceResult CreateServiceErrorResultWithRefNum<I>(this I apiDto, string error)
            where I : BaseDto
        {
            return ServiceResultErrorProducer.Create(apiDto?.xRefNum, error);
        }

        public static ServiceResult CreateServiceErrorResultWithRefNum<I>(this I apiDto)
            where I : BaseDto
        {
            // The message is the DTO's own xError, so a DTO without error text gives a null
            // message.
            return ServiceResultErrorProducer.Create(apiDto?.xRefNum, (apiDto as BaseDto)?.xError);
        }
        /// <summary>
        /// Creates service error result with refNum from <see cref="RestResult{BaseDto}.Data"/> 
        /// </summary>
        public static ServiceResult CreateServiceErrorResultWithRefNum<I> (this RestResult<I> apiDto) where I : BaseDto
        {
            // The cast gives the null a string type, so the call binds to the overload whose
            // second parameter is a message.
            return ServiceResultErrorProducer.Create(apiDto?.Data?.xRefNum, (string)null);
        }

        /// <summary>
        /// Creates service error result with refNum from <see cref="RestResult{BaseDto}.Data"/> <br></br>
        /// with error passed as parameter
        /// </summary>
        public static ServiceResult CreateServiceErrorResultWithRefNum<I> (this RestResult<I> apiDto, string error) where I : BaseDto
        {
            return ServiceResultErrorProducer.Create(apiDto?.Data?.xRefNum, error);
        }

        public static ServiceResult<O> CreateServiceErrorResultWithRefNum <I, O>(this RestResult<I> apiDto) where  I: BaseDto where O : class
        {
            // O only sets the result's data type; nothing beyond xRefNum is taken from the
            // response body.
            return ServiceResultErrorProducer.Create<O>(apiDto?.Data?.xRefNum, (string)null);
        }

        public static ServiceResult<O> CreateServiceErrorResultWithRefNum <I,O>(this RestResult<I> apiDto, string error) where  I: BaseDto where O : class
        {
            return ServiceResultErrorProducer.Create<O>(apiDto?.Data?.xRefNum, error);
        }

    }
}
