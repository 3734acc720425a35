using System.Text.Json;
using PaymentEngine;


namespace BelviLix.Common
{
    /// <summary>
    /// For serializing and deserializing our app json
    /// </summary>
    public class JSONService : IJSONService
    {
        //Instance Variable 
        private static JSONService _instance;
        /// <summary>
        /// Singleton instance of the service
        /// </summary>
        public static IJSONService Instance => _instance ??= new JSONService();
        /// <summary>
        /// Private Constructor to disallow outside creation
        /// </summary>

        private JSONService() { }
    }
}
