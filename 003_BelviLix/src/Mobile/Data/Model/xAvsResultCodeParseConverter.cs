/*
 * Registered under xAvsResultCode; wraps the raw response text unchanged, without URL decoding, in
 * an xAvsResultCode.
 */
using System;
using BelviLix.Mobile.Data.Parse;

namespace BelviLix.Mobile.Data.Model
{
    public class xAvsResultCodeParseConverter : IParseConverter
    {
        public string PropertyName => "xAvsResultCode";
        public Func<string, object> Cleanup => (input) =>
        {
            return new xAvsResultCode(input);
        };
    }
}
