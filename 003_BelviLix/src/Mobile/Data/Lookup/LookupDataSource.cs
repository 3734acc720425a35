/*
 * Returns a new provider for Country or Timezone lookups, built afresh on each call; any other
 * LookupType yields null.
 */
namespace BelviLix.Mobile.Data.Lookup
{
  public static class LookupDataSource
  {
    public static ILookupProvider GetLookup(LookupType type)
    {
      switch (type)
      {
        case LookupType.Country:
          return new CountryLookupProvider();
        case LookupType.Timezone:
          return new TimezoneLookupProvider();
      }

      return null;
    }
  }
}
