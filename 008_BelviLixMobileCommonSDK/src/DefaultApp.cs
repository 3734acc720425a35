/*
 * Hosts the MAUI application and picks which page is shown: a loading page at start, the login
 * screen, the app shell once a token checks out, or module-specific shells for deep links and
 * errors. Pages and view models come from the Autofac Container, often through a lifetime scope
 * that combines the app-shell, basic-auth and a requested module. Startup runs
 * TryInitAndSetMainPageForDefaultApp, which queues styling, shows the loading page and starts
 * loading settings without waiting. Deep-link arguments are held in a field until OnDestroy clears
 * them.
 */
using Autofac;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data;
using Microsoft.Maui.ApplicationModel;
using System;
using System.Runtime.CompilerServices;

namespace BelviLix.Mobile.Common.SDK;

public partial class DefaultApp : Microsoft.Maui.Controls.Application, IDeepLinkApp, IApp, IEntryScreenUser, IDeepLinkAppDelegate
{
    /// <summary>
    /// Callers outside the class can only write this value, because DeepLinkArgs has a setter and
    /// no getter.
    /// </summary>
    private DeepLinkFastParseResult _deepLinkArgs;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DefaultApp(
        IPageResolver pageResolver,
        ILogger logger,
        IMetricsService metricsService,
        IIDTechBluetoothManager cardReaderManager,
        IDeepLinkFastTimeoutProvider deepLinkFastTimeoutProvider, 
        IFirstDeviceBondService firstDeviceBondService,
        IDeepLinkFastKickstarter kickstarter)
    {
        this.PageResolver = pageResolver;
        this.Logger = logger;
        this.metricsService = metricsService;
        this.CardReaderManager = cardReaderManager;
        this.DeepLinkFastTimeoutProvider = deepLinkFastTimeoutProvider;
        this.FirstBondService = firstDeviceBondService;
        this.Kickstarter = kickstarter;
    }

    public DeepLinkFastParseResult DeepLinkArgs { [MethodImpl(MethodImplOptions.NoInlining)] set => _deepLinkArgs = value; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public async void TrySetBelvilixLogoPage()
    {

        var tag = new ModuleTag(ModuleIds.BELVILIX_LOGO_MODULE.ID);
        // If the token for the logo module is not valid, the method ends without changing pages.
        var tokenIsValid = await IsTokenValid(tag);
        if (!tokenIsValid)
        {
            return;
        }

        // The shell step runs first because the push goes onto the navigation of Current.MainPage
        // as that step leaves it.
        await CreateOrShowCKShellAsync(tag);
        await Current.MainPage.Navigation.PushAsync(PageResolver.Resolve<CKLogoPage>());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private async void CreateOrShowDeepLinkShell(ModuleTag moduleTag, Action<ContainerBuilder> builder = null)
    {
        // The combined scope is disposed when the method ends, so anything resolved from it must
        // be used before returning.
        using var container = Container.BeginLifetimeScopeForCombinedModules(ModuleIds.CKAppShell.ID, ModuleIds.BASIC_AUTH.ID, moduleTag.Id, false);

        container.TryResolve<CKDeepLinkShell>(out var ckAppShell);
        // The optional callback, such as the error-message registration from
        // ShowDeepLinkErrorScreen, runs before the existing-shell check, so it runs even when a
        // shell is reused.
        builder?.Invoke(DependencyInjectionExtensions.Builder());
        if (ckAppShell != null)
        {
            Current.MainPage = ckAppShell;
            return;
        }
        // The global container is updated only when no ModuleTag is registered under this id, so
        // repeat calls for one module don't register it again.
        if (!Container.IsRegistered<ModuleTag>(moduleTag.Id))
        {
            GlobalModule.UpdateContainer(moduleTag);
        }

        // If the entry-screen view model cannot be resolved under the common id, MainPage stays as
        // it was.
        if (Container.TryResolveNamed<VMEntryScreen>(ModuleIds.CKCommon.ID, out var viewModel))
        {
            Current.MainPage = new EntryScreenView(viewModel);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        _deepLinkArgs = null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void GetInitialResolveParameters(ContainerBuilder builder, DeepLinkFastParameters parameters)
    {
        // ExternallyOwned stops the container from disposing this app when the scope ends.
        builder.RegisterInstance<IDeepLinkFastCallBacks>(this).ExternallyOwned();
        builder.RegisterInstance<ETime>(NetworkTimeTracker.Instance.GetSecondsTillNextUpdateTime());
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowDeepLinkErrorScreen(string message)
    {
        // The message reaches the error module through a single IErrorMessageProvider instance
        // that the callback registers.
        CreateOrShowDeepLinkShell(new(ModuleIds.ERROR_MODULE.ID), builder => builder.RegisterInstance(new ErrorMessageProvider { Message = message }).As<IErrorMessageProvider>().SingleInstance());
    }

    public ILogger Logger { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    public IDeepLinkFastKickstarter Kickstarter { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    private IMetricsService metricsService { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    private IPageResolver PageResolver { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    protected IIDTechBluetoothManager CardReaderManager { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    private IDeepLinkFastTimeoutProvider DeepLinkFastTimeoutProvider { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    private IFirstDeviceBondService FirstBondService { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TryInitAndSetMainPageForDefaultApp()
    {
        // Styles are queued to the main thread, so they may apply after the loading page is set;
        // settings then load without being awaited.
        TryInitializeStyles();
        SetStartPage();
        TryInitLocalSettings();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private async void TryInitLocalSettings()
    {
        var settingsService = Container.Resolve<ISettingsService>();
        await EnableOrDefaultQuickTerminal(settingsService);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TryInitializeStyles() { MainThread.BeginInvokeOnMainThread(() => { DefaultStyles.InitializeStyles(Microsoft.Maui.Controls.Application.Current); }); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetStartPage() { FirstBondService.TryBondCustomReader(null); MainPage = new LoadingPage(); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UseLoginScreen() { MainPage = PageResolver.Resolve<EntryScreenView>(); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private async void ShowAppShellIfTokenValid()
    {
        // The login screen is shown before the token check, so it stays visible when the token is
        // invalid; a valid token replaces it with the shell from the root Container.
        var container = Container.BeginLifetimeScopeForCombinedModules(ModuleIds.CKAppShell.ID, ModuleIds.BASIC_AUTH.ID, false);
        UseLoginScreen();
        if (!await CKAppShell.IsTokenValid(container))
        {
            return;
        }
        MainPage = Container.Resolve<CKAppShell>();
    }
}
