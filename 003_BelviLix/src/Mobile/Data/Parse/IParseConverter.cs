/*
 * Pairs a property name with a Cleanup function that maps a raw string to an object.
 */
using System;

namespace BelviLix.Mobile.Data.Parse
{
    public interface IParseConverter
    {
        string PropertyName { get; }

        Func<string, object> Cleanup { get; }
    }
}
