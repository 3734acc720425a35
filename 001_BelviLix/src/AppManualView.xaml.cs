/*
 * A manual-entry view that records which focusable control currently has focus, so that the
 * previous and next taps can move focus backward or forward from it. A keyboard-dismiss request,
 * including one raised by scrolling, unfocuses that control. CurrentlyFocused is only set by
 * Focused events after AttachFocusedAndUnfocusedEventsToControlsForKeyboardNextAndPreviousFeature
 * has run. Before that, it stays null, and the taps pass null to FocusFollowingElement.
 */
using System.ComponentModel;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AppManualView : BindableContentView<AbstractManualViewModel>, IUseNextPreviousFeature, INextPreviousElementRegistration
{
	/// <summary>
	/// It does nothing when no view model is bound. Otherwise it closes the keyboard, focuses the
	/// amount control, and then reopens the keyboard.
	/// </summary>
	public void FocusCardnumberDelegate()
    {
        if (ViewModel != null)
        {
            ViewModel.DeviceInfo.CloseKeyboard();
            amount.TryFocus();
            ViewModel.DeviceInfo.OpenKeyboard();
        }
    }

	void Previous_Tapped(object sender, EventArgs arg)
	{
        TryFocusFollowingElement(CurrentlyFocused, false);
	}

	void Next_Tapped(object ignoreThisParam, EventArgs ignoreThisParam2)
	{
        TryFocusFollowingElement(CurrentlyFocused, true);
	}

    public IFocusableTarget? CurrentlyFocused { get; private set; }

    public void AttachFocusedAndUnfocusedEventsToControlsForKeyboardNextAndPreviousFeature()
    {
        this.ForAllFocusableTargets((target)=>
        {
            target.Focused += Focused_SetCurrentlyFocused;
        });

        // This handler unfocuses whichever control last raised Focused. If nothing has been
        // focused yet, the null-conditional makes it do nothing.
        DeviceInfo.OnDismissKeyboardRequested += delegate
        {
            CurrentlyFocused?.TryUnfocus();
        };
    }

    public void Focused_SetCurrentlyFocused(object? sender, FocusEventArgs e)
    {
        // The visibility of kp changes only when the master page is an ITransactionView. Otherwise
        // it keeps its previous value.
        if (FindFeatureMasterPage() is ITransactionView masterAsTransactionView)
        {
            // Do not show the keyboard next and previous feature when the displayed keyboard
            // is already a card reader keyboard because the MMR device presents a partial keypad.
            // This situation may arise if a bind card scanner feature is encountered in a master.
            kp.IsVisible = masterAsTransactionView.KeyboardPointer?.CurrentKeyboardIsAlwaysCardScannerKeyboard is not true;
        }

        // First throws InvalidOperationException when the sender is not one of the focusable
        // targets.
        CurrentlyFocused = this.ForAllFocusableTargets().Where((x) => x == sender).First();

        DeviceInfo.AssertNotNull(CurrentlyFocused);
    }

    public void TryFocusFollowingElement(IFocusableTarget? currentFocused, bool doForward)
    {
        // The null-conditional skips focusing when FocusFollowingElement returns no element.
        FocusFollowingElement(currentFocused, doForward)?.TryFocus();
    }

    public AppManualView()
    {
        InitializeComponent();
    }

	/// <summary>
	/// Scrolling raises the same dismiss request that the attach method subscribed to, so the
	/// focused control loses focus.
	/// </summary>
	void Scroll_Scrolled(object? sender, ScrolledEventArgs e)
	{
		((IDeviceInfo)DeviceInfo).OnDismissKeyboardRequested();
	}

	void GridInScroll_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
    }
    public override void SubscribeToViewModel()
	{
        base.SubscribeToViewModel();
	}

	public override void UnsubscribeFromViewModel()
	{
        base.UnsubscribeFromViewModel();
	}

    public override void DetachBindingContextAndViewModel()
    {
        base.DetachBindingContextAndViewModel();
    }
}
