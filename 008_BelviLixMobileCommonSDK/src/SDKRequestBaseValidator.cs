/*
 * Base for validators of a request type T; subclasses implement GetValidation to return a result
 * and add messages to an error list.
 */
using BelviLix.Common.Extensions;

namespace BelviLix.Mobile.Common.SDK
{
    public abstract class SDKRequestBaseValidator<T> where T : ISDKBaseRequest
    {
        /// <summary>
        /// The list is passed by ref, so an implementation may replace the list instance rather
        /// than only append to it.
        /// </summary>
        protected abstract bool GetValidation(T request, ref List<string> errorBucket);

        public SDKRequestBaseValidator(T request)
        {

        }

        void InternalGetValidationErrors(ref T request, ref List<string> internalCol)
        {

        }
    }
}
