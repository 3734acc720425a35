/*
 * Base Shell that refreshes a biometric challenge from the back end when a biometric event has
 * flagged the app, stores the response and clears the flag. The refresh happens when the shell
 * appears and when a page is removed. Settings routes are registered whenever the FlyoutMenu
 * property changes. Android helpers first make a loader page current and later remove it from the
 * items. Page removal also raises OnPoppedModal and detaches the page on the main thread.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using BelviLix.Common;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace BelviLix;

public abstract partial class CKBaseShell : Shell, IDisposable, ICKNavigation
{
    private readonly ILogger _logger;

    public CKBaseShell(IPageResolver pageResolver, ILogger logger)
    {
        InitializeComponent();

        _logger = logger;
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        // Registration runs again on every later change of FlyoutMenu, not just the first.
        if(propertyName == nameof(FlyoutMenu))
        {
            TryCreateFlyoutMenu();
        }
    }

    protected override async void OnAppearing()
    {
        if(ServiceManager.Instance.CoreData.HasBiometricOccurredInApp)
        {
            this.BackgroundColor = Colors.White; // So that app won't show black screen before it retrieves challenge from BE

            // Because the method awaits here, base.OnAppearing runs only after the challenge call
            // finishes and the flag is cleared.
            var challengeResponse = await ServiceManager.Instance.CoreData.GetBiometricChallengeFromBackEnd();
            ServiceManager.Instance.CoreData.StoreBiometricChallengeResponse(challengeResponse);

            // Clearing the flag keeps the next appearance or page removal from fetching the
            // challenge again.
            ServiceManager.Instance.CoreData.HasBiometricOccurredInApp = false;
        }

        base.OnAppearing();
    }

    protected void SetLoaderPage_Android()
    {
        CurrentItem = LoaderPage;
    }

    protected void RemoveLoaderPageFromItems_Android()
    {
        Items.Remove(LoaderPage);
    }

    private void TryCreateFlyoutMenu()
    {
        Routing.RegisterRoute(Routes.SETTINGS_TERMS, typeof(TermsOfUsePage));
        Routing.RegisterRoute(Routes.SETTINGS_NOTIF, typeof(NotificationSettingsPage));
        Routing.RegisterRoute(Routes.SETTINGS_USER, typeof(UserPage));
        Routing.RegisterRoute(Routes.SETTINGS_BIO, typeof(BiometricSettingsPage));
    }

    #region IDispose

    public void Dispose()
    {
        // Dispose only tells the garbage collector to skip finalization and releases nothing else.
        GC.SuppressFinalize(obj: this);
    }

    #endregion

    #region ICKNavigaitonService

    public event Action OnPoppedModal;
    public event Action OnPushedModal;

    #endregion // Events

    private void ExecutePageRemoved(Page page)
    {
        // The refresh runs on a thread-pool task that is not awaited, so it may finish before or
        // after the main-thread work below.
        _ = Task.Run(async () =>
        {
            if(ServiceManager.Instance.CoreData.HasBiometricOccurredInApp)
            {
                var challengeResponse = ServiceManager.Instance.CoreData.GetBiometricChallengeFromBackEnd();
                ServiceManager.Instance.CoreData.StoreBiometricChallengeResponse(await challengeResponse);

                ServiceManager.Instance.CoreData.HasBiometricOccurredInApp = false;
            }
        });

        MainThread.BeginInvokeOnMainThread(() =>
        {
            this.OnPoppedModal?.Invoke();

            // Setting Parent to null detaches the removed page from the shell's element tree.
            page.Parent = null;

            this._logger.LogInfo(typeof(CKBaseShell), $"Executed for page {page.Title} with route {page.Route}");
        });
    }
}
