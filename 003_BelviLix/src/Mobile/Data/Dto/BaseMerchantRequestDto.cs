/*
 * Base for merchant request bodies; each instance gets the software name and version from
 * ApplicationSettings when it is built.
 */
using BelviLix.Data;

namespace BelviLix.Mobile.Data.Dto
{
    public class BaseMerchantRequestDto
    {
        public readonly string SoftwareName = ApplicationSettings.SoftwareName;
        public readonly string SoftwareVersion = ApplicationSettings.SoftwareVersion;
    }
}
