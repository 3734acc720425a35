/*
 * Builds failed ServiceResult values whose message joins a customer-facing error text with an
 * optional reference number. All three Create overloads share ConstructErrorMessage and differ
 * only in the result type they produce.
 */
namespace BelviLix.Domain
{
    public static class ServiceResultErrorProducer
    {
        /// <summary>
        /// Value-type payloads keep their data on failure, while the class overload below wraps the
        /// message in a ServiceError and carries no data.
        /// </summary>
        public static ServiceResult<D> Create<D>(string refnum, D data, string error) where D : struct
        {
            string elaboratedMessage = ConstructErrorMessage(refnum, error);
            return ServiceResult<D>.Failure(data, elaboratedMessage);
        }

        public static ServiceResult<O> Create<O>(string refnum, string error) where O : class
        {
            string elaboratedMessage = ConstructErrorMessage(refnum, error);
            return ServiceResult<O>.Failure(ServiceError.FromMessage(elaboratedMessage));
        }

        public static ServiceResult Create(string refnum, string error)
        {
            string elaboratedMessage = ConstructErrorMessage(refnum, error);
            return ServiceResult.Failure(ServiceError.FromMessage(elaboratedMessage));
        }

        /// <summary>
        /// Example: a blank error with refnum "R1" gives "An error occurred. Please contact
        /// customer support. Reference number: R1"; a blank refnum leaves the message without a
        /// suffix.
        /// </summary>
        private static string ConstructErrorMessage(string refnum, string error)
        {
            string customerMessage = string.IsNullOrWhiteSpace(error) ? "An error occurred. Please contact customer support" : error;

            string elaboratedMessage = !string.IsNullOrWhiteSpace(refnum)
                ? customerMessage + ". Reference number: " + refnum
                : customerMessage;

            return elaboratedMessage;
        }
    }
}
