using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Shows the country list (ILookupService) in the options picker with the current country
    /// selected; the picked name goes to the receiver and the picker closes.
    /// </summary>
    public static class CountryPickerMediator
    {
        public static async Task ShowPicker(ICountryPickedReceiver receiver, string currentCountry)
        {
            var navPage = DIContainer.Instance.Resolve<INavigationPage>();
            var countries = DIContainer.Instance.Resolve<ILookupService>().GetCountries();
            var items = OptionsViewModel.Generate<string>(countries.Select(c => new KeyValuePair<string, string>(c, c)).ToList());
            items.FirstOrDefault(i => !i.IsSeparator && (string)i.Value == currentCountry)?.Select();

            var options = new OptionsViewModel("Country", false, items)
            {
                CloseOptionsCommand = new Command(async () => await navPage.PopProviderModalAsync()),
                OptionSelectedCommand = new Command<List<BindableOptionsViewItem>>(async picked =>
                {
                    receiver.ReceivedCountry((string)picked.First().Value);
                    await navPage.PopProviderModalAsync();
                })
            };

            await navPage.PushProviderModalAsync(new OptionsView(options), true);
        }
    }
}
