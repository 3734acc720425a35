/*
 * Chooses the user-facing label for an address field: Canadian wording when the current principal
 * reports being Canadian, US wording otherwise.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Data;

namespace BelviLix.Domain.Services {
    public class CanadianLocalizationService : ICanadianLocalizationService
    {
        private IPrincipalService principalService;

        public CanadianLocalizationService(IPrincipalService principalService){
            this.principalService = principalService;
        }

        public async Task<string> LocalizationForType(CanadianLocalizationTypeValue typeValue)
        {
            var principal = await principalService.GetPrincipalAsync();
            // A missing principal counts as non-Canadian, so the US label is used.
            bool isUserCanadian = principal?.IsCanadian() ?? false;

            switch(typeValue) 
            {
                case CanadianLocalizationTypeValue.State:
                    return isUserCanadian ? "Province" : "State";
                case CanadianLocalizationTypeValue.Zip:
                    return isUserCanadian ? "Postcode" : "Zip";
                case CanadianLocalizationTypeValue.CardholderZip:
                    return isUserCanadian ? "Cardholder Postcode" : "Cardholder Zip";
                // Enum values without a case go through Guard.ThrowInDebug and, if that returns,
                // yield an empty label.
                default:
                    Guard.ThrowInDebug<NotImplementedException>(true, $"Canadian localization is not implemented for {typeValue} type");
                    return "";
            }
            
        }
    }
}
