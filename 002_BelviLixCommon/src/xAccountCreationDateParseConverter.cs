using BelviLix.Core.Extension;
using BelviLix.Mobile.Data.Parse;
using System;


namespace BelviLix.Common
{
        /// <summary>
    /// Converter class to convert a string representation of account creation date to <see cref="xAccountCreationDate"/>
    /// </summary>

    public partial class xAccountCreationDateParseConverter:IParseConverter
    {
        /// <summary>
        /// Key to convert a string to <see cref="xAccountCreationDate"/>
        /// </summary>
        public string PropertyName => Name;
        /// <summary>
        /// Method to convert a string to <see cref="xAccountCreationDate"/>
        /// </summary>
        public Func<string, object> Cleanup => (val) => Execute(val);
        /// <summary>
        /// Method to convert a string to <see cref="xAccountCreationDate"/>
        /// </summary>
        public static object Execute(string xAccountCreationDate)
        {
            // PropertyName returns Name, the same key that ParseConverterRegistrar stores and that
            // the JsonParsePropertyConverter attribute on ValidateKeyDto looks up. Cleanup
            // forwards to this static method.
            if (xAccountCreationDate.HasWhiteSpace())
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
