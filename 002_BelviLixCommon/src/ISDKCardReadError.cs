namespace BelviLix.Common
{
    /// <summary>
    /// Delivered through ISDKCardReaderCallback.OnCardReadError.
    /// </summary>
    public enum ISDKCardReadError
    {
        /** A timeout occurred while connecting to the card reader or otherwise performing an operation with it. */
        CardReadTimeout,

        /** An EMV transaction was declined. */
        EMVCardDeclined,

        /** A generic error occurred with the EMV card reader. */
        EMVGenericError,

        /** A generic error occurred with the MSR card reader. */
        MSRGenericError
    }
}
