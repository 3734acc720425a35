/*
 * Code-behind for the manual entry view that steers field focus around the on-screen keyboard.
 * Previous_Tapped and Next_Tapped first clear focus, then pick a back or next action from the view
 * model's layout and focus flags. When the view model reports the keyboard as closed, they also
 * ask the platform through KeyboardMethodDependency whether it is open, and run the action as a
 * fallback if the queued main-thread pass has not yet run. CurrentlyFocused turns one target value
 * into IsFocused flags across the entry fields, and ConstructorQueueInit fills FocusableQueue with
 * previous/current/next triples. View model changes show or hide the subtotal, address and notes
 * entries, and keyboard events are replayed on a 350 ms timer while the list adapter scrolls.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Security;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewManualView : BindableContentView<AbstractManualViewModel>
    {
        /// <summary>
        /// Filled in enqueue order by ConstructorQueueInit. Current values repeat: Notes appears
        /// three times, and LastName and ZipCode twice each.
        /// </summary>
        System.Collections.Generic.Queue<FocusQueueItem> FocusableQueue;

        /// <summary>
        /// Immutable triple naming the focus target before, at and after one point in the order.
        /// The fields are fixed in the constructor.
        /// </summary>
        class FocusQueueItem
        {
            public readonly FocusableTargetType Previous;
            public readonly FocusableTargetType Current;
            public readonly FocusableTargetType Next;

            public FocusQueueItem(FocusableTargetType previous, FocusableTargetType current, FocusableTargetType next)
            {
                Previous = previous;
                Current = current;
                Next = next;
            }
        }

        #region Helpers

        /// <summary>
        /// Write-only property. Each field's IsFocused becomes true only when value names that
        /// field and the field is visible, and false otherwise, so null turns every flag off.
        /// Example: value ZipCode with ZipCodeField hidden leaves all flags false. The null checks
        /// skip fields that do not exist yet.
        /// </summary>
        FocusableTargetType? CurrentlyFocused
        {
            set
            {
                if (CardNumberField != null) CardNumberField.IsFocused = value == FocusableTargetType.CardNumber && CardNumberField.IsVisible;
                if (ExpirationDateField != null) ExpirationDateField.IsFocused = value == FocusableTargetType.ExpirationDate && ExpirationDateField.IsVisible;
                if (CvvField != null) CvvField.IsFocused = value == FocusableTargetType.Cvv && CvvField.IsVisible;
                // PinField is the one field focused without an IsVisible check.
                if (PinField != null) PinField.IsFocused = value == FocusableTargetType.Pin;
                if (CompanyNameField != null) CompanyNameField.IsFocused = value == FocusableTargetType.CompanyName && CompanyNameField.IsVisible;
                if (FirstNameField != null) FirstNameField.IsFocused = value == FocusableTargetType.FirstName && FirstNameField.IsVisible;
                if (LastNameField != null) LastNameField.IsFocused = value == FocusableTargetType.LastName && LastNameField.IsVisible;
                if (AddressField != null) AddressField.IsFocused = value == FocusableTargetType.Address && AddressField.IsVisible;
                if (Address2Field != null) Address2Field.IsFocused = value == FocusableTargetType.Address2 && Address2Field.IsVisible;
                if (ZipCodeField != null) ZipCodeField.IsFocused = value == FocusableTargetType.ZipCode && ZipCodeField.IsVisible;
                if (NoteField != null) NoteField.IsFocused = value == FocusableTargetType.Notes && NoteField.IsVisible;
            }
        }

        /// <summary>
        /// These wrap the card number field's Focus and Unfocus calls as parameterless methods.
        /// </summary>
        void FocusCardnumberDelegate () => CardNumberField.Focus();
        void UnfocusCardNumberDelegate () => CardNumberField.Unfocus ();
        /// <summary>
        /// Gives focus straight back up on whatever view raised the event. A sender that is not a
        /// View is ignored through the null-conditional call.
        /// </summary>
        void PreviousNext_FocusedHandler(object sender, FocusEventArgs e)
        {
            (sender as Xamarin.Forms.View)?.Unfocus();
        }

        /// <summary>
        /// Two paths, chosen by ViewModel.KeyboardOpen. The open path clears focus before running
        /// the back decision. The closed path runs the decision on a queued main-thread pass and,
        /// on Android and iOS, also probes the platform keyboard state.
        /// </summary>
        void Previous_Tapped(object sender, System.EventArgs arg)
        {
            // The skip flags are set on the view model for each slide layout before any focus
            // change or command runs.
            if (ViewModel.SettingsViewModel.ZipCodeLocationOptionPreview == ManViewLayoutType.Slide)
                ViewModel.SkipZipCodeNextPreviousHandling = true;

            if (ViewModel.SettingsViewModel.LayoutOptionPreview == VpAmountManViewLayoutType.Slide)
                ViewModel.SkipAmountNextPreviousHandling = true;

            void BackCommandDelayed()
            {
                // The first matching case wins. The back command runs for an initial charge amount
                // in slide layout, or when zip code or amount is focused in slide layout with its
                // after-index set. Otherwise a true CanExecute moves focus to the previous field
                // instead of executing, and only a false CanExecute leads to Execute.
                if (ViewModel.InitialChargeAmount && ViewModel.SettingsViewModel.LayoutOptionPreview == VpAmountManViewLayoutType.Slide)
                    ViewModel.BackCommand?.Execute(null);
                else if (ViewModel.SettingsViewModel.ZipCodeLocationOptionPreview == ManViewLayoutType.Slide &&
                         ViewModel.IsZipCodeFocused && ViewModel.ZipCodeAfterRegionIndex != null)
                    ViewModel.BackCommand?.Execute(null);
                else if (ViewModel.SettingsViewModel.LayoutOptionPreview == VpAmountManViewLayoutType.Slide &&
                         ViewModel.IsAmountFocused && ViewModel.AmountAfterLevelIndex != null)
                    ViewModel.BackCommand?.Execute(null);
                else if (ViewModel.BackCommand.CanExecute(null))
                    ViewModel.FocusPrevious();
                else
                    ViewModel.BackCommand?.Execute(null);

                // This check runs after the branch above, so on the subtotal page with check mode
                // off and subtotal usable, one tap can execute BackCommand twice.
                if (ViewModel.SoftwareShowsSubtotalPage && ViewModel.IsSubtotalFocused && Constants.IsCheckModeEnabled == false && ViewModel.CanUseSubtotal)
                    ViewModel.BackCommand?.Execute(null);
            }

            // Focus is cleared twice: once queued right away, and once from a background task
            // after 1 ms. After another 1 ms, the final main-thread pass resets KeyboardOpen and
            // runs the back decision, so every IsFocused flag is already false when it runs.
            if (ViewModel.KeyboardOpen)
            {
                KeyboardOpen = false;
                MainThread.BeginInvokeOnMainThread(
                    () =>
                    {
                        CurrentlyFocused = null;
                    }
                );

                Task.Run(async () =>
                {
                    await Task.Delay(1);
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        CurrentlyFocused = null;
                    });
                    await Task.Delay(1);
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        KeyboardOpen = false;
                        BackCommandDelayed();
                    });
                });
            }
            else
            {
                // Captured by both the queued action and the background probe. The queued action
                // sets it before running the back decision. The probe's fallback reads it once off
                // the main thread and again inside its main-thread call, and skips when the queued
                // action has already run.
                var keyboardKnown = false;

                Device.BeginInvokeOnMainThread(
                    () =>
                    {
                        KeyboardOpen = false;
                        keyboardKnown = true;

                        BackCommandDelayed();

                        // Runs after the back decision, with keyboardOpen passed as true.
                        FocusableQueueKeyboardHandler(true);
                    }
                );

                // The platform keyboard probe runs only on Android and iOS; other platforms rely
                // on the queued action alone.
                if (Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS)
                {
                    // Device.StartTimer repeats its callback while the callback returns true. Each
                    // call therefore keeps asking every 100 ms for as long as
                    // RequestIsKeyboardOpen returns true.
                    void delayedIsKeyboardOpenRequest(double delayMilliseconds) => Device.StartTimer(
                        interval: TimeSpan.FromMilliseconds(delayMilliseconds), callback: () =>
                        KeyboardMethodDependency.RequestIsKeyboardOpen()
                    );

                    // Android gets an extra request before the background task starts; iOS instead
                    // waits 20 ms inside the task.
                    if (Device.RuntimePlatform == Device.Android) delayedIsKeyboardOpenRequest(100);

                    Task.Run(async () =>
                    {
                        if (Device.RuntimePlatform == Device.iOS) await Task.Delay(20);

                        var finalTask = TaskCompletionSourceHandler<object>(100);

                        // When the platform answers once, the listener completes finalTask and
                        // schedules one more request 100 ms later.
                        KeyboardMethodDependency.ListenOnIsKeyboardOpenOnce(handler: response =>
                        {
                            finalTask.SetResult();
                            delayedIsKeyboardOpenRequest(100);
                        });

                        delayedIsKeyboardOpenRequest(100);

                        // WhenAny over the single task waits for finalTask to finish without
                        // rethrowing a fault from it.
                        await Task.WhenAny(finalTask.Task);
                        if (keyboardKnown == false)
                        {
                            await Device.InvokeOnMainThreadAsync(
                                () =>
                                {
                                    if (keyboardKnown) return;
                                    KeyboardOpen = false;

                                    BackCommandDelayed();
                                }
                            );
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Mirrors Previous_Tapped step for step, with NextCommandDelayed in place of the back
        /// decision and no subtotal follow-up.
        /// </summary>
        void Next_Tapped(object ignoreThisParam, System.EventArgs ignoreThisParam2)
        {
            if (ViewModel.SettingsViewModel.ZipCodeLocationOptionPreview == ManViewLayoutType.Slide)
                ViewModel.SkipZipCodeNextPreviousHandling = true;
            if (ViewModel.SettingsViewModel.LayoutOptionPreview == VpAmountManViewLayoutType.Slide)
                ViewModel.SkipAmountNextPreviousHandling = true;

            // The first matching case wins. With zip code or amount focused in slide layout, the
            // next command executes without checking an after-index. Otherwise a true CanExecute
            // moves focus to the next field, and a false one leads to Execute.
            void NextCommandDelayed()
            {
                if (ViewModel.SettingsViewModel.ZipCodeLocationOptionPreview == ManViewLayoutType.Slide && ViewModel.IsZipCodeFocused)
                    ViewModel.NextCommand?.Execute(null);
                else if (ViewModel.SettingsViewModel.LayoutOptionPreview == VpAmountManViewLayoutType.Slide && ViewModel.IsAmountFocused)
                    ViewModel.NextCommand?.Execute(null);
                else if (ViewModel.NextCommand.CanExecute(null))
                    ViewModel.FocusNext();
                else
                    ViewModel.NextCommand?.Execute(null);
            }

            // Same staged clearing as in Previous_Tapped: focus cleared twice, 1 ms apart, then
            // the next decision on the final main-thread pass.
            if (ViewModel.KeyboardOpen)
            {
                KeyboardOpen = false;
                MainThread.BeginInvokeOnMainThread(
                    () =>
                    {
                        CurrentlyFocused = null;
                    }
                );

                Task.Run(async () =>
                {
                    await Task.Delay(1);
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        CurrentlyFocused = null;
                    });
                    await Task.Delay(1);
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        KeyboardOpen = false;
                        NextCommandDelayed();
                    });
                });
            }
            else
            {
                // Shared flag with the same role as in Previous_Tapped: it lets the probe's
                // fallback skip once the queued action has run.
                var keyboardKnown = false;

                Device.BeginInvokeOnMainThread(
                    () =>
                    {
                        KeyboardOpen = false;
                        keyboardKnown = true;

                        NextCommandDelayed();

                        FocusableQueueKeyboardHandler(true);
                    }
                );

                // Same platform probe as in Previous_Tapped, ending in the next decision instead
                // of the back decision.
                if (Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS)
                {
                    void delayedIsKeyboardOpenRequest(double delayMilliseconds) => Device.StartTimer(
                        interval: TimeSpan.FromMilliseconds(delayMilliseconds), callback: () =>
                        KeyboardMethodDependency.RequestIsKeyboardOpen()
                    );

                    if (Device.RuntimePlatform == Device.Android) delayedIsKeyboardOpenRequest(100);

                    Task.Run(async () =>
                    {
                        if (Device.RuntimePlatform == Device.iOS) await Task.Delay(20);

                        var finalTask = TaskCompletionSourceHandler<object>(100);

                        KeyboardMethodDependency.ListenOnIsKeyboardOpenOnce(handler: response =>
                        {
                            finalTask.SetResult();
                            delayedIsKeyboardOpenRequest(100);
                        });

                        delayedIsKeyboardOpenRequest(100);

                        await Task.WhenAny(finalTask.Task);
                        if (keyboardKnown == false)
                        {
                            await Device.InvokeOnMainThreadAsync(
                                () =>
                                {
                                    if (keyboardKnown) return;
                                    KeyboardOpen = false;

                                    NextCommandDelayed();
                                }
                            );
                        }
                    });
                }
            }
        }
        #endregion
        #region Constructors & Destructors

        /// <summary>
        /// Reads the view model's flags at call time, so later changes to PENotes,
        /// SoftwareShowsSubtotalPage or AllowHideKeypad do not alter the queued items. ViewModel
        /// must be set before calling.
        /// </summary>
        void ConstructorQueueInit()
        {
            FocusableQueue = new System.Collections.Generic.Queue<FocusQueueItem>();
            // The next target is Address when the notes placeholder type is Notes, and Address2
            // otherwise.
            FocusableQueue.Enqueue(new FocusQueueItem(
                previous: FocusableTargetType.CardNumber,
                current: FocusableTargetType.Notes,
                next: ViewModel.PENotes.RevealableContentPlaceholderType == RevealableContentPlaceholderType.Notes ?
                          FocusableTargetType.Address : FocusableTargetType.Address2
            ));

            FocusableQueue.Enqueue(new FocusQueueItem(
                previous: FocusableTargetType.CompanyName,
                current: FocusableTargetType.FirstName,
                next: FocusableTargetType.LastName
            ));

            // Example: SoftwareShowsSubtotalPage true with AllowHideKeypad false gives Subtotal;
            // any other combination gives AmountButton.
            FocusableQueue.Enqueue(new FocusQueueItem(
                previous: FocusableTargetType.FirstName,
                current: FocusableTargetType.LastName,
                next: ViewModel.SoftwareShowsSubtotalPage && !ViewModel.AllowHideKeypad ?
                    FocusableTargetType.Subtotal :
                    FocusableTargetType.AmountButton
            ));

            FocusableQueue.Enqueue(new FocusQueueItem(
                previous: FocusableTargetType.CardNumber,
                current: FocusableTargetType.LastName,
                next: FocusableTargetType.Address
            ));

            FocusableQueue.Enqueue(new FocusQueueItem(
                previous: FocusableTargetType.LastName,
                current: FocusableTargetType.Address,
                next: FocusableTargetType.Address2
            ));

            FocusableQueue.Enqueue(new FocusQueueItem(
                previous: FocusableTargetType.Address,
                current: FocusableTargetType.Address2,
                next: FocusableTargetType.ZipCode
            ));

            // Notes comes first when the placeholder type is Notes; otherwise the same
            // Subtotal-or-AmountButton rule used for LastName applies.
            FocusableQueue.Enqueue(new FocusQueueItem(
                previous: FocusableTargetType.Address2,
                current: FocusableTargetType.ZipCode,
                next: ViewModel.PENotes.RevealableContentPlaceholderType == RevealableContentPlaceholderType.Notes ?
                          FocusableTargetType.Notes :
                          ViewModel.SoftwareShowsSubtotalPage && !ViewModel.AllowHideKeypad ?
                          FocusableTargetType.Subtotal :
                          FocusableTargetType.AmountButton
            ));

            FocusableQueue.Enqueue(new FocusQueueItem(
                previous: FocusableTargetType.CardNumber,
                current: FocusableTargetType.ZipCode,
                next: FocusableTargetType.Address
            ));

            // Both of the final Notes entries end at Subtotal or AmountButton and differ only in
            // their previous target.
            FocusableQueue.Enqueue(new FocusQueueItem(
                previous: FocusableTargetType.Pin,
                current: FocusableTargetType.Notes,
                next: ViewModel.SoftwareShowsSubtotalPage && !ViewModel.AllowHideKeypad ?
                    FocusableTargetType.Subtotal :
                    FocusableTargetType.AmountButton
            ));

            FocusableQueue.Enqueue(new FocusQueueItem(
                previous: FocusableTargetType.Address2,
                current: FocusableTargetType.Notes,
                next: ViewModel.SoftwareShowsSubtotalPage && !ViewModel.AllowHideKeypad ?
                    FocusableTargetType.Subtotal :
                    FocusableTargetType.AmountButton
            ));
        }
        #endregion
        /// <summary>
        /// The constructor only loads the markup; event wiring happens in SubscribeToViewModel.
        /// </summary>
        public NewManualView() => InitializeComponent();
        /// <summary>
        /// The tooltip handler is attached in SubscribeToViewModel but removed here, before the
        /// base detach, not in UnsubscribeFromViewModel.
        /// </summary>
        public override void DetachBindingContextAndViewModel()
        {
            TooltipMessageFrame.PropertyChanged -= TooltipMessageFrame_PropertyChanged;

            base.DetachBindingContextAndViewModel();
        }

        void Scroll_Scrolled(object sender, ScrolledEventArgs e) => ReAnchorFocusIndicator();
        /// <summary>
        /// Matching the literal "Height" keeps the focus indicator anchored as the scrolled grid
        /// resizes.
        /// </summary>
        void GridInScroll_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Height") ReAnchorFocusIndicator();
        }
        /// <summary>
        /// Example: with KeyboardOpen false and ShouldShow true, KeyboardOpen becomes true and the
        /// indicator re-anchors once. A repeat call with the same frame skips the re-anchor but
        /// still sets up and reveals the tooltip.
        /// </summary>
        void ShowTooltipMessageFrame(TooltipFrame tooltipFrame, string message)
        {
            if (KeyboardOpen != tooltipFrame.ShouldShow)
            {
                KeyboardOpen = tooltipFrame.ShouldShow;
                ReAnchorFocusIndicator();
            }

            TooltipMessageFrame.Setup(tooltipFrame, message);
            tooltipFrame.RevealCallback();
        }
        /// <summary>
        /// Nothing here shows the back button again once the tooltip hides it.
        /// </summary>
        void TooltipMessageFrame_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsVisible" && TooltipMessageFrame.IsVisible == true) BackButton.IsVisible = false;
        }

        public override void SubscribeToViewModel()
        {
            TooltipMessageFrame.PropertyChanged += TooltipMessageFrame_PropertyChanged;
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Each entry reacts to both its DidIndicated property and its plain Show property.
        /// </summary>
        void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.ShowSubtotalEntryDidIndicated) ||
                e.PropertyName == nameof(ViewModel.ShowSubtotalEntry)) OnShowSubtotalEntry();

            if (e.PropertyName == nameof(ViewModel.ShowAddressEntryDidIndicated) ||
                e.PropertyName == nameof(ViewModel.ShowAddressEntry))
            {
                // Address changes also rebuild the control container after the entry is shown or
                // hidden.
                OnShowAddressEntry();
                BuildUiControlContainer();
            }

            if (e.PropertyName == nameof(ViewModel.ShowNotesEntryDidIndicated) ||
                e.PropertyName == nameof(ViewModel.ShowNotesEntry)) OnShowNotesEntry();

            // The chained assignment sets card number and notes enabling opposite to each other.
            // Example: IsInDefaultState true disables the card number field and enables notes.
            if (e.PropertyName == nameof(ViewModel.IsInDefaultState))
                NoteField.IsEnabled = !(CardNumberField.IsEnabled = !ViewModel.IsInDefaultState);
        }

        public override void UnsubscribeFromViewModel()
        {
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;

            base.UnsubscribeFromViewModel();
        }

        void FocusableQueueKeyboardHandler(bool keyboardOpen)
        {
            // BeginInvoke queues the reset, so when this runs on the main thread, focus moves to
            // Default only after the view model call below.
            if (ViewModel.CardReaderViewModel.IsScanning)
                MainThread.BeginInvokeOnMainThread(() => CurrentlyFocused = FocusableTargetType.Default);

            ViewModel.FocusableQueueKeyboardHandler(keyboardOpen, animateFloatingActionMessages: true);
        }

        /// <summary>
        /// The first run is 350 ms after the event, and the handler repeats every 350 ms while the
        /// adapter reports scrolling. Example: if scrolling stops at 800 ms, the calls land at 350,
        /// 700 and 1050 ms, and the last one returns false, which stops the timer.
        /// </summary>
        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen)
        {
            Device.StartTimer(interval: TimeSpan.FromMilliseconds(350), callback: () =>
            {
                FocusableQueueKeyboardHandler(keyboardOpen);
                return ViewModel.ScrollListViewAdapter.IsScrolling;
            });
        }
	}
}
