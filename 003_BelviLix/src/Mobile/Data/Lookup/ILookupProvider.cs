/*
 * Supplies lookup values as strings along with a default value. LookupType lists country and
 * timezone lookups.
 */
using System.Collections.Generic;

namespace BelviLix.Mobile.Data.Lookup
{
    public interface ILookupProvider
    {
        string ProvideDefaultLookupValue();

        IEnumerable<string> ProvideLookup();
    }

    public enum LookupType
    {
        Country,

        Timezone,
    }
}
