using System.Collections.Generic;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Shows small popups over the current page and keeps the stack of those open.
    /// </summary>
    public static partial class PopupService
    {
        public static class PopupNavigation
        {
            public static List<Page> PopupStack { get; } = new List<Page>();
        }

        /// <summary>
        /// Shows the figures of a chart column; a tap on it closes it.
        /// </summary>
        public static async void ShowOptionPopup(GrossRevenueChartLabelItem labelItem)
        {
            var popup = new ContentPage { BackgroundColor = Color.Transparent };
            var label = new CKLabel { Text = labelItem?.LabelName, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            popup.Content = label;
            popup.Content.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(async () =>
            {
                PopupNavigation.PopupStack.Remove(popup);
                await popup.Navigation.PopModalAsync(false);
            }) });
            PopupNavigation.PopupStack.Add(popup);
            await Application.Current.MainPage.Navigation.PushModalAsync(popup, false);
        }
    }
}
