using BelviLix.Core.Extension;
using BelviLix.Mobile.Data.Parse;
using System;


namespace BelviLix.Common
{
        /// <summary>
    /// Converter class to convert a string representation of avs response to <see cref="xAvsResultCode"/>
    /// </summary>

    public partial class xAvsResultCodeParseConverter:IParseConverter
    {
        /// <summary>
        /// Key to convert a string to <see cref="xAvsResultCode"/>
        /// </summary>
        public string PropertyName => Name;
        /// <summary>
        /// Method to convert a string to <see cref="xAvsResultCode"/>
        /// </summary>
        public Func<string, object> Cleanup => (val) => Execute(val);
        /// <summary>
        /// Method to convert a string to <see cref="xAvsResultCode"/>
        /// </summary>
        public static object Execute(string avsResult)
        {
            // PropertyName returns Name. A property keyed to this converter can resolve it only
            // after it has been registered in ParseConverterRegistrar.
            if (avsResult.HasWhiteSpace())
            {
                return null;

            }
            else
            {
                return null;
            }
        }
    }
}
