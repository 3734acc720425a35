using BelviLix.Common;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.SDK.Common
{
    // Response Population.
    //
    // Goal....... Make Response objects for Android + iOS.
    // Method(s)...ExternalSDKResponseProvider.Populate - sets the properties of the IExternalSDKResponse receiver.
    //
    // Alternative to handling a lot of switches or massive inheritance trees.

    /// <summary>
    /// Provides a method(s) for populating IExternalSDKResponse objects.
    /// </summary>
    public static class ExternalSDKResponseProvider
    {
        /// <summary>
        /// Populates a platform-specific IExternalSDKResponse receiver with
        /// the <paramref name="t"/> SDK Transaction object.
        /// </summary>
        /// <param name="receiver">The platform-specific object that represents the receiver.</param>
        /// <param name="t">The direct SDK transaction object.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Populate(ref IExternalSDKResponse receiver, ITransaction t)
        {
            // The approved flag and the error code both come from the same ResponseResult string.
            receiver.WasApproved = t.Result == DomainValues.DIRECT_RESPONSE_RESULT_APPROVED;

            // Maps declined to -1, error to -2 and approved to 0. Any other value maps to -3.
            receiver.ResponseErrorCode = t.Result switch
            {
                DomainValues.DIRECT_RESPONSE_RESULT_DECLINED => -1,
                DomainValues.DIRECT_RESPONSE_RESULT_ERROR => -2,
                DomainValues.DIRECT_RESPONSE_RESULT_APPROVED => 0,
                _ => -3, // undefined
            };

            // Keeps this default unless ResponseResult parses as an integer.
            receiver.TransactionErrorCode = DomainValues.INVALID_IF_ERROR_CODE;

            receiver.ErrorMessage = null;

            if (t.Result == DomainValues.DIRECT_RESPONSE_RESULT_ERROR)
            {
                receiver.ErrorMessage = t.Error;
            }
            else
            {
                // Applies only to results that are not errors. A numeric result of 60 gives an
                // error code of 5.
                if (int.TryParse(t.Result, out int res))
                {
                    receiver.TransactionErrorCode = res - 55;
                }
            }

            // Error results show their error text. All others show the raw result string.
            receiver.ResultsText = receiver.ErrorMessage ?? t.Result;
        }
    }
}
