/*
 * Code-behind for a manual-entry page that connects its view model to a child view called view and
 * to card-reader events. Card-reader handlers are attached in OnAppearing and removed in
 * OnDisappearing, and publisher subscriptions are paired the same way in SubscribeToViewModel and
 * UnsubscribeFromViewModel, so every add has a matching removal. While the card scanner is open,
 * the child view is hidden and unbound. For the two background page types, a child added to
 * contentGrid triggers loading the background image and, for the side-menu type, adds a second
 * AppManualView.
 */
using static BelviLix.AppManualView;

namespace BelviLix;

public partial class AppManualPage : BindableNavigablePage<AbstractManualViewModel>
{
    private void ContentGrid_ChildAdded(object sender, ElementEventArgs e)
    {
        bool shouldCreateGridContent = ViewModel.Type == ManualPageType.WithBackground || ViewModel.Type == ManualPageType.WithBackgroundAndSideMenu;
        // The AppManualView check stops the view that CreateGridContent itself adds from starting
        // CreateGridContent again.
        if(shouldCreateGridContent && e.Element is not AppManualView)
        {
            CreateGridContent();
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        ViewModel.CardReaderViewModel.OnBeforeCardScannerOpened += CardReaderViewModel_OnBeforeCardScannerOpened;
        ViewModel.CardReaderViewModel.DisplayScanErrorMessage += CardReaderViewModel_DisplayScanErrorMessage;
        ViewModel.CardReaderViewModel.OnAfterCardScannerClosed += CardReaderViewModel_OnAfterCardScannerClosed;
        ViewModel.CardReaderViewModel.DisplayCameraOpeningError += CardReaderViewModel_DisplayCameraOpeningError;
    }
    private void CreateGridContent()
    {

        if (ViewModel.Type == ManualPageType.WithBackground)
        {
            background.BindingContext = ImageSource.FromFile(NewTransactionPageExtender.BackgroundFile);
        }
        else if (ViewModel.Type == ManualPageType.WithBackgroundAndSideMenu)
        {
            background.BindingContext = ImageSource.FromFile(NewTransactionPageExtender.BackgroundFile);
            // The side-menu view shares this page's ViewModel instance rather than getting its
            // own.
            var view = new AppManualView { ViewModel = ViewModel };
            contentGrid.Children.Add(view);
            // Row 0 with a span of 6 stretches the side-menu view down the first six rows of the
            // grid.
            Grid.SetRow(view, 0);
            Grid.SetRowSpan(view, 6);
        }
    }
    protected override void OnDisappearing()
    {
        base.OnDisappearing();


        ViewModel.CardReaderViewModel.OnBeforeCardScannerOpened -= CardReaderViewModel_OnBeforeCardScannerOpened;
        ViewModel.CardReaderViewModel.DisplayScanErrorMessage -= CardReaderViewModel_DisplayScanErrorMessage;
        ViewModel.CardReaderViewModel.OnAfterCardScannerClosed -= CardReaderViewModel_OnAfterCardScannerClosed;
        ViewModel.CardReaderViewModel.DisplayCameraOpeningError -= CardReaderViewModel_DisplayCameraOpeningError;
    }

    protected override void SubscribeToViewModel()
    {
        base.SubscribeToViewModel();

        ViewModel.ClearManualDataPublisher.Subscribe(view.Clear);
        ViewModel.ClearLookupFieldsPublisher.Subscribe(view.ClearLookupFields);

        ViewModel.AfterAnimationFinished.Subscribe(view.SubscribeToKeyboardFrameChanged);
        ViewModel.BeforeAnimationStarted.Subscribe(view.UnsubscribeFromKeyboardFrameChanged);

        ViewModel.DisplayDisclaimer.Subscribe(view.DisplayDisclaimer);
        // The scan button is wired only when the card reader is initialized. Its visibility is
        // first set from IsConnected so it matches the current connection before any later publish
        // arrives.
        if (ViewModel.CardReaderInitialized)
        {
            view.DisplayScanButton(ViewModel.CardReaderViewModel.IsConnected);
            ViewModel.DisplayScanButton.Subscribe(view.DisplayScanButton);
        }
    }

    protected override void UnsubscribeFromViewModel()
    {
        base.UnsubscribeFromViewModel();

        ViewModel.ClearManualDataPublisher.Unsubscribe(view.Clear);
        ViewModel.ClearLookupFieldsPublisher.Unsubscribe(view.ClearLookupFields);

        ViewModel.AfterAnimationFinished.Unsubscribe(view.SubscribeToKeyboardFrameChanged);
        ViewModel.BeforeAnimationStarted.Unsubscribe(view.UnsubscribeFromKeyboardFrameChanged);

        ViewModel.DisplayDisclaimer.Unsubscribe(view.DisplayDisclaimer);
        if (ViewModel.CardReaderInitialized)
        {
            ViewModel.DisplayScanButton.Unsubscribe(view.DisplayScanButton);
        }
    }
    private void CardReaderViewModel_OnBeforeCardScannerOpened()
    {
        view.Hide();
        // Clearing the binding context detaches the view's bindings for as long as the scanner is
        // open.
        view.BindingContext = null;
    }

    private async void CardReaderViewModel_DisplayScanErrorMessage(string message)
    {
        ToastHelper.ShowErrorMessage(message, ToastDuration.Long);
    }
    private void CardReaderViewModel_OnAfterCardScannerClosed()
    {
        // The binding is restored before Show, so the view reappears already bound to the view
        // model.
        view.BindingContext = ViewModel;
        view.Show();
    }
    private async void CardReaderViewModel_DisplayCameraOpeningError(string errorMessage, bool offerOpenSettings)
    {
        await PopupDialog.DisplayError(errorMessage, offerOpenSettings).Show();
    }
}
