namespace BelviLix.Common
{
    /// <summary>
    /// Serializer Options for Serializing Payment Engine Response
    /// </summary>
    public class SDKPaymentEngineResponseJSONSettings
    {
        /// <summary>
        /// Serializer Option for custom parsing of properties to local type
        /// </summary>
        public SDKPaymentEngineResponseJSONSettings()
        {
            
           
        }
    }
}
