using BelviLix.Core.Extension;
using BelviLix.Mobile.Data.Parse;
using System;


namespace BelviLix.Common
{
    /// <summary>
    /// Converter class to convert a string representation of xDate to <see cref="xDate"/>
    /// </summary>
    public partial class xDateParseConverter:IParseConverter
    {

        /// <summary>
        /// Key to convert a string to <see cref="xDate"/>
        /// </summary>
        public string PropertyName => Name;
        /// <summary>
        /// Method to convert a string to <see cref="xDate"/>
        /// </summary>
        public Func<string, object> Cleanup => (val) => Execute(val);
        /// <summary>
        /// Method to convert a string to <see cref="xDate"/>
        /// </summary>
        public static object Execute(string xDate)
        {
          
            // PropertyName returns Name. Cleanup returns a new delegate on each access, and that
            // delegate forwards to this static method.
            if (xDate.HasWhiteSpace())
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
