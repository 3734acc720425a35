/*
 * Returns localized text for a Canadian localization type, asynchronously.
 */
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public interface ICanadianLocalizationService
    {
        Task<string> LocalizationForType(CanadianLocalizationTypeValue typeValue);
    }
}
