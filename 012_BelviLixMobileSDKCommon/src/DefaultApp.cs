/*
 * Sets up the Xamarin.Forms application for the standard SDK flow. The constructor stores its
 * services, starts loading local user settings without waiting for them, installs style
 * dictionaries, hooks navigation events on Android and fixes currency formatting to en-US. On
 * Android, push and pop events on a NavigationPage MainPage send receipt and payment analytics
 * through the current BindablePage, loading user settings where the receipt type depends on them.
 * The start page and the login screen both come from the lazily created entry screen resolver, so
 * that resolver is first built when SetStartPage or UseLoginScreen reads its Value.
 */
using Autofac;
using BelviLix.Common;
using BelviLix.Data.Remote;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix.Mobile.SDK.Common
{
    public partial class DefaultApp : Application, IApp, IEntryScreenUser
    {
        private readonly ILogger _logger;
        private readonly IPageResolver _pageResolver;
        /// <summary>
        /// Lazy, so the resolver is created on first Value access in SetStartPage or UseLoginScreen
        /// rather than while the app is being constructed.
        /// </summary>
        private readonly Lazy<IEntryScreenResolver> _entryScreenResolver;
        private readonly IMetricsService _metricsService;

        // Used if resolver provides a nav page rather than a page
        public INavigationPage MaybeNavPageAsUsedPage => MainPage as INavigationPage;

        public ILogger Logger => _logger;

        private IPageResolver PageResolver => _pageResolver;

        Lazy<IEntryScreenResolver> EntryScreenResolver => _entryScreenResolver;

        private IMetricsService metricsService => _metricsService;

        public DefaultApp(Lazy<IEntryScreenResolver> entryScreenResolver, IPageResolver pageResolver, ILogger logger, IMetricsService metricsService)
        {
            _logger = logger;
            _entryScreenResolver = entryScreenResolver;
            _pageResolver = pageResolver;
            _metricsService = metricsService;

            {
                // TryInitLocalSettings is async void, so the constructor carries on once it
                // reaches its first await, and its errors are handled inside it rather than thrown
                // here.
                TryInitLocalSettings();
            }
            TryInitializeStyles();

            // Navigation hooks attach now if MainPage is already a NavigationPage, and again
            // whenever MainPage is set later.
            if (Device.RuntimePlatform == Device.Android)
            {
                TrySetupAndroidEvents();
                PropertyChanged += (s, a) =>
                {
                    if (a.PropertyName == nameof(MainPage))
                        TrySetupAndroidEvents();
                };
            }
            TrySetCurrencyFormatting();
        }

        /// <summary>
        /// App links are accepted and ignored by this app type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OpenAppLinkRequestReceived(Uri uri)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        async void TryInitLocalSettings()
        {
            try
            {
                // These services come from Xamarin.Forms DependencyService, not from the injected
                // constructor arguments, and all three are handed together to the shared settings
                // loader.
                var userService = DependencyService.Get<BelviLix.Domain.IUserService>();
                var settingLoader = DependencyService.Get<BelviLix.Domain.ISettingLoaderService>();
                var authenticationService = DependencyService.Get<BelviLix.Domain.Services.IAuthenticationService>();

                await BelviLix.TryInitLocalSettings.ForDefaultApp(userService, settingLoader, authenticationService);
            }
            catch (Exception ex)
            {
                _logger.Log(ex);
                // The user sees the exception message appended to the alert text, and the method
                // returns without retrying.
                BelviLix.BelviLixApp.PageService.DisplayAlert("Error", "Error Loading User" + ex.Message, "OK");
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void TryInitializeStyles()
        {
            try
            {
                // On desktop only the merged dictionaries are cleared, so resources defined
                // directly on the application stay. Elsewhere the whole ResourceDictionary is
                // replaced.
                if (BelviLix.BelviLixApp.IsDesktop)
                {
                    Application.Current.Resources.MergedDictionaries.Clear();
                }
                else
                {
                    Application.Current.Resources = new ResourceDictionary();
                }

                // Colors is merged before the SDK styles. Any exception here is swallowed, leaving
                // whatever resources were already set when it was thrown.
                Application.Current.Resources.MergedDictionaries.Add(new BelviLix.Mobile.Common.Styles.Colors());
                Application.Current.Resources.MergedDictionaries.Add(new CKSDKStyles());
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrySetupAndroidEvents()
        {
            try
            {
                // Only a NavigationPage MainPage gets hooks. A plain page or a null MainPage
                // leaves nothing attached until MainPage changes again.
                if (MainPage is NavigationPage navigationPage)
                {
                    // Removing before adding keeps one subscription per handler on a page, because
                    // this runs from the constructor and again on every MainPage change. Removing
                    // a handler that was never added does nothing.
                    navigationPage.Pushed -= Nav_Pushed;
                    navigationPage.Popped -= Nav_Popped;
                    navigationPage.Pushed += Nav_Pushed;
                    navigationPage.Popped += Nav_Popped;
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex);
            }
        }


        private async void Nav_Pushed(object sender, NavigationEventArgs e)
        {
            // Desktop sends no push analytics, even though the handler is attached on Android.
            if (BelviLixApp.IsDesktop)
                return;

            try
            {
                var navigationPage = sender as NavigationPage;
                if (navigationPage == null)
                return;

                var currentPage = navigationPage.CurrentPage as BindablePage;
                // Pages that are not BindablePage, or that already have analytics set, get no
                // event from this handler.
                if (currentPage == null || currentPage.analytics != null)
                return;

                // right now only child content pages
                switch (e.Page)
                {
                    case ReceiptScreen e2:
                        {
                            // The await sits inside the try, so a failed settings load is logged
                            // instead of escaping this async void handler.
                            var userSettings = await BelviLixApp.UserService.LoadGalnelorUserSettingAsync();
                            // CASH_OR_CHEQUE gives "Cash/Check" and BARCODE gives "Bar Code".
                            // CUSTOM_LABEL gives the user's own eReceiptLabelType, and any other
                            // value gives "Invoice Number".
                            var eReceiptType = BarcodeType.CASH_OR_CHEQUE.Equals(userSettings.eReceiptAllowDefault) ? "Cash/Check" : (BarcodeType.BARCODE.Equals(userSettings.eReceiptAllowDefault) ? "Bar Code" : (BarcodeType.CUSTOM_LABEL.Equals(userSettings.eReceiptAllowDefault) ? userSettings.eReceiptLabelType : "Invoice Number"));
                            currentPage.TrackPageEvent("Receipt", eReceiptType);
                        }
                        break;
                    default: break;
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex);
            }
        }

        private void TrySetCurrencyFormatting()
        {
            try
            {
                // en-US with two currency decimals, a '.' separator and positive pattern 0, which
                // puts the symbol directly before the number. For example, 1234.5 formatted with
                // "C" gives "$1,234.50".
                CultureInfo ci = new CultureInfo("en-US");
                ci.NumberFormat.CurrencyDecimalDigits = 2;
                ci.NumberFormat.CurrencyPositivePattern = 0;
                ci.NumberFormat.CurrencyDecimalSeparator = ".";

                // Only the constructing thread's culture changes; other threads use the copy kept
                // on BelviLixApp.usCulture.
                Thread.CurrentThread.CurrentCulture = ci;
                BelviLix.BelviLixApp.usCulture = ci;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Runs after the pop, so currentPage is the page now showing and e.Page is the page that was just
        /// removed.
        /// </summary>
        private async void Nav_Popped(object sender, NavigationEventArgs e)
        {
            if (BelviLixApp.IsDesktop)
                return;

            try
            {
                var navigationPage = sender as NavigationPage;
                if (navigationPage == null)
                    return;

                // After a pop, CurrentPage is the page being returned to. It must be a
                // BindablePage without analytics set for either switch below to run.
                var currentPage = navigationPage.CurrentPage as BindablePage;
                if (currentPage == null || currentPage.analytics != null)
                    return;

                // send Payment Success Fail event
                switch (currentPage)
                {
                    // log receipt details if it's a screen state
                    case ResultShowingScreen e2:
                        {
                            // An empty or null reference number is tracked as "N/A". IsAuthorized
                            // chooses between the success and failed payment events, and both
                            // carry the view model's Amount.
                            var referenceNumber = e2.viewModel.xRefNum;

                            if (string.IsNullOrEmpty(referenceNumber))
                                referenceNumber = "N/A";

                            if (e2.IsAuthorized)
                                currentPage.TrackMetricsEventPaymentSuccess(referenceNumber, e2.viewModel.Amount);
                            else
                                currentPage.TrackMetricsEventPaymentFailed(referenceNumber, e2.viewModel.Amount);
                            break;
                        }
                    default: break;
                }

                // right now only child content pages
                switch (e.Page)
                {
                    // This switch looks at the removed page, separately from the switch above.
                    // Returning to a ResultShowingScreen by popping one of these pages can
                    // therefore log two events in one pop.
                    case CashPaymentScreen _:
                        currentPage.TrackPageEvent("Receipt", "Cash / Check"); break;
                    case InvoicePaymentScreen _:
                        currentPage.TrackPageEvent("Receipt", "Invoice Number"); break;
                    case InvoiceScanScreen _:
                        {
                            var userSettings = await BelviLixApp.UserService.LoadGalnelorUserSettingAsync();
                            // An invoice scan only tells BARCODE ("Bar Code") apart from every
                            // other setting ("Custom Field").
                            var eReceiptType = BarcodeType.BARCODE.Equals(userSettings.eReceiptAllowDefault) ? "Bar Code" : "Custom Field";
                            currentPage.TrackPageEvent("Receipt", eReceiptType);
                        }
                        break;
                    case ChequePaymentScreen _:
                        currentPage.TrackPageEvent("Receipt", "Cash / Check"); break;

                    // log receipt details if it's not a screen state
                    case ResultShowingScreen e2:
                        {
                            // A popped result screen logs its receipt type only when its
                            // transaction was not valid, using the same four-way mapping as
                            // Nav_Pushed.
                            if (!e2.ValidTransaction)
                            {
                                var userSettings = await BelviLixApp.UserService.LoadGalnelorUserSettingAsync();
                                var eReceiptType = BarcodeType.CASH_OR_CHEQUE.Equals(userSettings.eReceiptAllowDefault) ? "Cash/Check" : (BarcodeType.BARCODE.Equals(userSettings.eReceiptAllowDefault) ? "Bar Code" : (BarcodeType.CUSTOM_LABEL.Equals(userSettings.eReceiptAllowDefault) ? userSettings.eReceiptLabelType : "Invoice Number"));
                                currentPage.TrackPageEvent("Receipt", eReceiptType);
                            }
                        }
                        break;
                    default: break;
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetStartPage()
        {
            // The root screen is resolved on a thread-pool thread, and Result blocks until it is
            // ready. A resolver exception surfaces here wrapped in an AggregateException.
            var initial = Task.Run(() => EntryScreenResolver.Value.ResolveRootScreen());

            // Setting MainPage raises PropertyChanged, and on Android that reattaches the
            // navigation hooks to the new page.
            this.MainPage = initial.Result;
        }

        public async void UseLoginScreen()
        {
            // UseLoginScreen is async void, so callers get control back at the first await and are
            // not told when the screen has been resolved.
            var logIn = await EntryScreenResolver.Value.getEntryScreenName();

            ComponentDescriptor.EntryScreenName = logIn;

            await EntryScreenResolver.Value.ResolveAsincFrom(logIn);
        }
    }
}
