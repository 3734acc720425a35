/*
 * Exposes the country and timezone lookup lists and their default values. Each call fetches the
 * matching lookup from LookupDataSource again, since nothing is cached here.
 */
using BelviLix.Data;
using BelviLix.Mobile.Data.Lookup;
using System.Collections.Generic;

namespace BelviLix.Domain.Services
{
    public class LookupService : ILookupService
    {
        public LookupService()
        {
        }

        public string DefaultCountry => LookupDataSource.GetLookup(LookupType.Country).ProvideDefaultLookupValue();

        public string DefaultTimezone => LookupDataSource.GetLookup(LookupType.Timezone).ProvideDefaultLookupValue();

        public IEnumerable<string> GetCountries()
        {
            return LookupDataSource.GetLookup(LookupType.Country).ProvideLookup();
        }

        public IEnumerable<string> GetTimezones()
        {
            return LookupDataSource.GetLookup(LookupType.Timezone).ProvideLookup();
        }
    }
}
