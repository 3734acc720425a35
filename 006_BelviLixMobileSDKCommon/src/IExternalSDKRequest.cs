namespace BelviLix.Mobile.SDK.Common
{
    /// <summary>
    /// Wraps a request that is either shown on screen or processed directly. IsValid and
    /// ValidationErrors should be checked before using either one.
    /// </summary>
    public interface IExternalSDKRequest
    {
        /// <summary>
        /// Check if the request is valid and able to be processed inscope or out of scope
        /// </summary>
        bool IsValid {get;}


        /// <summary>
        /// All the validation errors stored as an array
        /// </summary>
        string[] ValidationErrors {get;}


        /// <summary>
        /// The request that is processed on screen
        /// This request has to be used for visual request, that launches the form to process a transaction
        /// </summary>
        ISDKVisualRequest visualRequest { get; }


        /// <summary>
        /// The request that can be processed off screen
        /// This request does not use visual form for processing, instead it returns a response right away
        /// </summary>
        ISDKDirectRequest directRequest { get; }



    }
}
