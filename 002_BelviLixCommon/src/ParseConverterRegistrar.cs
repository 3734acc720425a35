using BelviLix.Mobile.Data.Parse;
using System.Collections.Generic;


namespace BelviLix.Common
{
    /// <summary>
    /// Store all values for custom json parsing
    /// </summary>
    public static class ParseConverterRegistrar
    {
        /// <summary>
        /// Instance Collection Filled on creation
        /// </summary>
        public static Dictionary<string, IParseConverter> Registrar = new();
        /// <summary>
        /// Runs once, before the first use of Registrar. Only converters registered here can be
        /// found by key.
        /// </summary>
        static ParseConverterRegistrar()
        {
            Register(new xAccountCreationDateParseConverter());
        }
        static private void Register(IParseConverter instance)
        {
            // Dictionary.Add throws on a duplicate PropertyName, so each key can be registered
            // only once.
            Registrar.Add(instance.PropertyName, instance);
        }
    }
}
