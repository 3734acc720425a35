/*
 * Receives the name of the country that was picked.
 */
namespace BelviLix
{
    public interface ICountryPickedReceiver
    {
        void ReceivedCountry(string countryName);
    }
}
