/*
 * Payment-engine terminal brands, with Unknown first so that the default value 0 is Unknown.
 */
namespace BelviLix.Domain.Models.PaymentEngine
{
    public enum DeviceBrand
    {
        Unknown,
        Verifone,
        Pax,
        Ingenico,
        Other,
    }

    /// <summary>
    /// Private text forms of three brand names, reachable only inside this class.
    /// </summary>
    public static class DeviceBrandExtension
    {
        const string VerifoneStringValue = "Verifone";
        const string PaxStringValue = "Pax";
        const string IngencioStringValue = "Ingenico";
    }
}
