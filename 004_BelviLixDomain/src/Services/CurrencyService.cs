using System;

namespace BelviLix.Domain.Services
{
    public class CurrencyService : ICurrencyService
    {
        private IPrincipalService principalService;
        public CurrencyService(IPrincipalService principalService)
        {
            this.principalService = principalService;
        }
        public string GetCurrencySymbol()
        {
            try
            {
                // This blocks on the async principal lookup. Any failure falls back to the plain
                // dollar sign.
                var principal = this.principalService?.GetPrincipalAsync().Result;
                if (principal != null && principal.IsCanadian())
                {
                return "C$";
                }
                return "$";
            }catch(Exception e)
            {
                Console.WriteLine(e);
                return "$";
            }
        }

    }

}
