/*
 * Holds a schedule's upcoming payment dates as text for a preview popup, with a title and a
 * command that closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The upcoming payment dates of a schedule, as the preview popup lists them.
    /// </summary>
    public class PreviewScheduleViewModel : BaseViewModel
    {
        public PreviewScheduleViewModel(string scheduleName, IEnumerable<DateTime> upcomingPaymentDates)
        {
            Title = string.IsNullOrWhiteSpace(scheduleName) ? "Upcoming payments" : scheduleName;
            // Null gives an empty list; the invariant culture keeps month first and slashes on any
            // device.
            UpcomingPaymentDates = (upcomingPaymentDates ?? Enumerable.Empty<DateTime>())
                .Select(d => d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)).ToList();
            ClosePopupCommand = new Command(async () => await NavPage.PopProviderModalAsync(true));
        }

        public string Title { get; }

        public IList<string> UpcomingPaymentDates { get; }

        public Command ClosePopupCommand { get; }
    }
}
