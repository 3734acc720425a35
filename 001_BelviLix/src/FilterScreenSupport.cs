using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The custom date filter's navigation: back leaves it, apply goes back with the chosen range
    /// (dates with their times) as the payload for the page under it; alerts go to the shown page.
    /// </summary>
    public static class PageUtility
    {
        private static INavigationPage NavPage => DIContainer.Instance.Resolve<INavigationPage>();

        public static Task CustomDateTimeFilterViewModelBackClick() => NavPage.PopProviderAsync();

        public static Task CustomDateTimeFilterViewModelApplyClick(DateTime startDate, DateTime endDate, TimeSpan startTime, TimeSpan endTime) =>
            NavPage.PopProviderAsync(new CustomDateFiltePayloadForPreviousPage(startDate.Date + startTime, endDate.Date + endTime));

        public static Task DisplayAlertAsync(string title, string message) =>
            Application.Current.MainPage.DisplayAlert(title, message, Labels.OkLabel);
    }

    public static class Labels
    {
        public const string CancelLabel = "Cancel";
        public const string OkLabel = "OK";
        public const string IncorrectTime = "Incorrect time";
        public const string IncorrectRangeDescription = "The end must come after the start.";
    }

    /// <summary>
    /// The Ionicons glyphs the later-era screens use as nav-bar icons.
    /// </summary>
    public static class IonIcons
    {
        public const string ArrowThinLeft = "\uf3d5";
    }

    public static class CKDateTimeConverter
    {
        /// <summary>
        /// A time of day as the filter shows it, e.g. 2:05 PM.
        /// </summary>
        public static string ConvertToString(TimeSpan time) => DateTime.Today.Add(time).ToString("h:mm tt");
    }
}

namespace BelviLix.Domain
{
    public static class Constants
    {
        /// <summary>
        /// How many months back the filter calendars reach.
        /// </summary>
        public const int FilterCalendarMonthRange = 3;
    }
}
