/*
 * Turns an incoming app link into a dictionary of query parameters and drives a deep-link-only app
 * from that dictionary. DeepLinkFastParser separates the query from the link on a thread-pool
 * task. OpenAppLinkRequestReceived passes the result to the DeepLinkArgs setter, which hands it to
 * the kickstarter, validates it, and then on the main thread either starts the kickstart flow or
 * shows an error screen. KickstartDeepLinkFlow reads the kickstarter's results in order: first the
 * Kick() outcome, then the hash gateway service result, which decides between the start page and
 * an error screen. Parse, validation and kickstart failures all lead to the error screen built by
 * DeepLinkHelper.
 */
using Autofac;
using BelviLix.Common;
using BelviLix.Data.Remote;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data;
using BelviLix.Mobile.SDK.Common.UI.ExternalSDK;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix.Mobile.SDK.Common.UI
{
    public static class DeepLinkFastParser
    {
        public static Task<BelviLix.Common.DeepLinkFastParseResult> Parse(Uri uri)
        {
            return Task.Run(() =>
            {
                // Keys are matched ignoring case, so "Amount" and "amount" count as one key.
                var queryParams = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

                string query;

                // A null AbsoluteUri gives DeepLinkCountError before any parsing starts.
                if (!(uri.AbsoluteUri is null))
                {
                    query = uri.AbsoluteUri.Contains("?") ? uri.AbsoluteUri.Remove(0, uri.AbsoluteUri.IndexOf('?') + 1) : null;
                }
                else
                {
                    return new BelviLix.Common.DeepLinkFastParseResult()
                    {
                        ValidateResult = BelviLix.Common.DeepLinkFastParseResult.ValidateResultType.DeepLinkCountError
                    };
                }

                if (!(query is null))
                {
                    // Each key and value is unescaped after the split, so an encoded '&' or '='
                    // inside a value stays in it.
                    string[] pairs;

                    // Links whose separators were HTML-encoded as "&amp;" are split on that token;
                    // a plain '&' then stays inside a value.
                    if (query.Contains("&amp;"))
                    {
                        pairs = query.Split(new string[] { "&amp;" }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    else
                    {
                        // Splitting on a plain '&' keeps empty pieces, so "a=1&&b=2" also adds an
                        // empty key with an empty value.
                        pairs = query.Split('&');
                    }

                    foreach (var pair in pairs)
                    {
                        string key;
                        string value;

                        if (pair.IndexOf('=') > -1)
                        {
                            // Only the first '=' separates the key from the value, and the rest is
                            // joined back. For example, "k=x=y" gives key "k" and value "x=y".
                            var keyAndValue = pair.Split('=');
                            key = Uri.UnescapeDataString(keyAndValue[0]);
                            value = Uri.UnescapeDataString(string.Join("=", keyAndValue, 1, keyAndValue.Length - 1));
                        }
                        else
                        {
                            // A piece without '=' becomes a key with an empty value.
                            key = Uri.UnescapeDataString(pair);
                            value = string.Empty;
                        }

                        // The first occurrence of a key wins, so "a=1&A=2" keeps "1".
                        if (queryParams.ContainsKey(key))
                        {
                        }
                        else
                        {
                            queryParams.Add(key, value);
                        }
                    }
                }

                return new BelviLix.Common.DeepLinkFastParseResult()
                {
                    ValidateResult = BelviLix.Common.DeepLinkFastParseResult.ValidateResultType.Success,
                    QueryParams = queryParams
                };
            });
        }
    }

    public partial class DeepLinkFastApp : Application, IApp, IEntryScreenUser, IDeepLinkApp
    {
        private BelviLix.Common.DeepLinkFastParseResult _deepLinkArgs;
        private readonly ILogger _logger;
        private readonly IDeepLinkFastKickstarter _kickstarter;
        private readonly IPageResolver _pageResolver;
        private readonly IVP3300Manager _cardReaderManager;
        private readonly IDeepLinkFastTimeoutProvider _deepLinkFastTimeoutProvider;
        private readonly IFirstDeviceBondService _firstBondService;

        /// <summary>
        /// Write-only, and setting it is what starts processing a parsed link. The kickstarter's
        /// in-progress flag is cleared and the arguments are validated; only
        /// All_parameters_are_correct leads to KickstartDeepLinkFlow. Both outcomes are posted to
        /// the main thread because OpenAppLinkRequestReceived calls this setter from a thread-pool
        /// continuation.
        /// </summary>
        public BelviLix.Common.DeepLinkFastParseResult DeepLinkArgs
        {
            set
            {
                _deepLinkArgs = value;
                _kickstarter.DeepLinkArgs = value;

                if (_kickstarter.IsPerformingDeepLinkFastIKickstarter)
                    _kickstarter.IsPerformingDeepLinkFastIKickstarter = false;

                _kickstarter._DeepLinkFastResultIKickstarter = DeepLinkFast.ErrorParametrsValidator.Validate(value);

                if (_kickstarter._DeepLinkFastResultIKickstarter == DeepLinkFast.ErrorParametrsValidator.ValideDeepLinkFastResult.All_parameters_are_correct)
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(KickstartDeepLinkFlow);
                }
                else
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        var error = DeeplinkErrorToString.Process(_kickstarter._DeepLinkFastResultIKickstarter);
                        // Here the error page becomes MainPage directly, whereas
                        // ShowDeepLinkErrorScreen wraps it in a NavigationPage.
                        MainPage = DeepLinkHelper.ResolveDeepLinkErrorScreen(error, PageResolver);
                    });
                }
            }
        }

        public BelviLix.Common.ILogger Logger => _logger;

        public IDeepLinkFastKickstarter Kickstarter => _kickstarter;

        private IPageResolver PageResolver => _pageResolver;

        private IVP3300Manager CardReaderManager => _cardReaderManager;

        private IDeepLinkFastTimeoutProvider DeepLinkFastTimeoutProvider => _deepLinkFastTimeoutProvider;

        private IFirstDeviceBondService FirstBondService => _firstBondService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnDestroy()
        {
        }

        public DeepLinkFastApp(ILogger logger, IPageResolver pageResolver, IVP3300Manager cardReaderManager,
                               IDeepLinkFastTimeoutProvider deepLinkFastTimeoutProvider, IFirstDeviceBondService firstBondService,
                               IDeepLinkFastKickstarter kickstarter)
        {
            kickstarter.LogMetric = null;
            _logger = logger;
            _kickstarter = kickstarter;
            _pageResolver = pageResolver;
            _cardReaderManager = cardReaderManager;
            _deepLinkFastTimeoutProvider = deepLinkFastTimeoutProvider;
            _firstBondService = firstBondService;

            TryAttachUserSettingsDataStoreOrLazy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowDeepLinkErrorScreen(string message)
        {
            var errorPage = DeepLinkHelper.ResolveDeepLinkErrorScreen(message, PageResolver);
            // Replaces whatever MainPage was showing with a new navigation stack holding only the
            // error page.
            MainPage = new NavigationPage(errorPage);
        }

        public void UseLoginScreen()
        {
            // In this app type, a login request shows the deep link error screen instead of a
            // login page.
            this.MainPage = new NavigationPage(
                DeepLinkHelper.ResolveDeepLinkErrorScreen("Not Possible to Successfully", PageResolver));
        }

        // Used if resolver provides a nav page rather than a page
        public INavigationPage MaybeNavPageAsUsedPage => MainPage as INavigationPage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OpenAppLinkRequestReceived(Uri uri)
        {
            // A null logger throws InvalidOperationException before parsing starts.
            _ = _logger ?? throw new InvalidOperationException();

            // ContinueWith runs whether the parse succeeded or faulted, so both cases reach the
            // try below.
            DeepLinkFastParser.Parse(uri).ContinueWith(t =>
            {
                // Runs on a thread-pool thread; if parsing or the setter fails, the error screen
                // shows why.
                try
                {
                    this.DeepLinkArgs = t.Result;
                }
                catch (Exception ex)
                {
                    // Reading Result on a faulted task throws an AggregateException, and
                    // GetBaseException unwraps it so the screen shows the inner message.
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() => ShowDeepLinkErrorScreen(ex.GetBaseException().Message));
                }
            });
        }

        private void KickstartDeepLinkFlow()
        {
            // An Error from Kick() shows the error screen but does not return, so the gateway
            // result below is still checked and can show its own screen. Results other than
            // Success and Error take no action.
            switch (_kickstarter.Kick())
            {
                case Data.Remote.KickstarterResults.Results.Success:
                    break;
                case Data.Remote.KickstarterResults.Results.Error:
                    ShowDeepLinkErrorScreen(_kickstarter._KickstarterResults.ErrorExplainingMessage);
                    break;
            }

            switch (_kickstarter._DeepLinkFastHashGatewayServiceResult)
            {
                case Data.Remote.KickstarterResults.Results.Success:
                    // While a kickstart is in progress its instance must exist. Otherwise, any
                    // existing instance is given this app as its _iApp before the start page is
                    // set.
                    if (_kickstarter.IsPerformingDeepLinkFastIKickstarter && _kickstarter.InstanceIKickstarter == null)
                    {
                        ShowDeepLinkErrorScreen("DeepLinkFastKickstarter was not correctly initialized, instance is null");

                        return;
                    }
                    else if (_kickstarter.InstanceIKickstarter != null)
                    {
                        (_kickstarter.InstanceIKickstarter as DeepLinkFastKickstarter)._iApp = this;
                    }

                    SetStartPage();
                    break;
                case Data.Remote.KickstarterResults.Results.Error:
                    ShowDeepLinkErrorScreen(_kickstarter._DeepLinkFastHashGatewayServiceResultException
                        .Message);
                    break;
            }
        }
    }
}
