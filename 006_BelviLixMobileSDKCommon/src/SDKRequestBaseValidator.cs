/*
 * Base class for request validators. Its constructor runs the shared checks and then the subclass
 * checks, stores their combined result in request.IsValid, and collects every message into
 * request.ValidationErrors. The shared checks cover the SDKConfiguration singleton's xKey,
 * xVersion, xSoftwareName and xSoftwareVersion, the command name, whether the external SDK
 * supports that command, and non-null transaction arguments. Subclasses supply GetValidation and
 * GetValidationErrors, which run while the object is still being constructed, so they cannot rely
 * on fields that a subclass constructor body sets.
 */
namespace BelviLix.Mobile.SDK.Common
{
    using System.Collections.Generic;
    using System.Text;
    using BelviLix.Common;

    public abstract class SDKRequestBaseValidator<T>
        where T : ISDKBaseRequest
    {
        protected abstract bool GetValidation(T request);
        protected abstract void GetValidationErrors(ref T request,
                                                    ref List<string> errorBucket);

        public SDKRequestBaseValidator(T request)
        {
            // Both checks run before their results are combined, so the subclass check is
            // evaluated even when the shared one has already failed.
            bool isBaseValid = this.InternalGetValidation(request);
            bool isRequestValid = this.GetValidation(request);

            request.IsValid = isBaseValid && isRequestValid;

            // One list gathers the shared messages first and then the subclass messages, and it is
            // stored as an array. A valid request gets an empty array.
            var internalHolder = new List<string>();
            InternalGetValidationErrors(ref request, ref internalHolder);
            GetValidationErrors(ref request, ref internalHolder);
            request.ValidationErrors = internalHolder.ToArray();
        }

        private bool InternalGetValidation(T request)
        {
            // The order matters: a blank xCommand short-circuits here before it reaches the
            // command predicates.
            return
                !string.IsNullOrWhiteSpace(SDKConfiguration.Instance.xKey) &&
                !string.IsNullOrWhiteSpace(SDKConfiguration.Instance.xVersion) &&
                !string.IsNullOrWhiteSpace(SDKConfiguration.Instance.xSoftwareName) &&
                !string.IsNullOrWhiteSpace(SDKConfiguration.Instance.xSoftwareVersion) &&
                !string.IsNullOrWhiteSpace(request.xCommand) &&
                SDKValidationPredicates.xCommandPredicate_InvalidCommand(request.xCommand) == false &&
                SDKValidationPredicates.xCommandPredicate_UnsupportedCommand(request.xCommand) == false &&
                request.transactionArgs != null;
        }

        private void InternalGetValidationErrors(ref T request,
                                                 ref List<string> internalCol)
        {
            if (string.IsNullOrWhiteSpace(SDKConfiguration.Instance.xKey))
                internalCol.Add("xKey field is invalid (null, empty or pure whitespace)");

            if (string.IsNullOrWhiteSpace(SDKConfiguration.Instance.xVersion))
                internalCol.Add("xVersion field is invalid (null, empty or pure whitespace)");

            if (string.IsNullOrWhiteSpace(SDKConfiguration.Instance.xSoftwareName))
                internalCol.Add("xSoftwareName field is invalid (null, empty or pure whitespace)");

            if (string.IsNullOrWhiteSpace(SDKConfiguration.Instance.xSoftwareVersion))
                internalCol.Add("xSoftwareVersion field is invalid (null, empty or pure whitespace)");

            if (SDKValidationPredicates.xCommandPredicate_InvalidCommand(request.xCommand))
                internalCol.Add("xCommand field is invalid (null, empty or pure whitespace)");

            // For an unsupported command, the comma-separated list of supported commands is
            // appended to the message. If that list is blank, only the first sentence is kept.
            if (SDKValidationPredicates.xCommandPredicate_UnsupportedCommand(request.xCommand))
            {
                var supportedCommandsCSV = SupportedCommands.GetSDKSupportedCommandsAsCSV();
                var messageBuilder = new StringBuilder();
                messageBuilder.Append("xCommand provided value is not supported by the SDK.");
                if (string.IsNullOrWhiteSpace(supportedCommandsCSV) == false)
                    messageBuilder.Append("Supported commands are " + supportedCommandsCSV);

                internalCol.Add(messageBuilder.ToString());
            }

            if (request.transactionArgs == null)
            {
                internalCol.Add("Transaction parameters is null.");
            }
        }
    }
}
