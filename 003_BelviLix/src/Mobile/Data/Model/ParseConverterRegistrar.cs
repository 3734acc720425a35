/*
 * Builds the shared table of parse converters keyed by PropertyName once, in the static
 * constructor; OneLineHttpResponseParser falls back to it when the caller supplies no converter
 * for a key.
 */
using System.Collections.Generic;
using BelviLix.Mobile.Data.Parse;

namespace BelviLix.Mobile.Data.Model
{
    public static class ParseConverterRegistrar
    {
        public static Dictionary<string, IParseConverter> Registrar;

        static ParseConverterRegistrar()
        {
            Registrar = new Dictionary<string, IParseConverter>();
            Register(new xAvsResultCodeParseConverter());
            Register(new xDateParseConverter());
            Register(new xReportDataConverter());
            Register(new xAccountCreationDateParseConverter());
        }

        private static void Register(IParseConverter instance)
        {
            if (instance != null)
            {
                // Dictionary.Add throws on a repeated PropertyName, so each registered converter
                // needs a distinct one.
                Registrar.Add(instance.PropertyName, instance);
            }
        }
    }
}
