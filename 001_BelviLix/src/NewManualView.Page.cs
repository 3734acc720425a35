using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BelviLix
{
    /// <summary>
    /// The keyed view's own parts: the keyboard state, the fields it shows by the form's flags, the focus queue it
    /// builds again when they change, and the timing helpers Previous and Next use.
    /// </summary>
    public partial class NewManualView
    {
        private bool KeyboardOpen { get; set; }

        private void ReAnchorFocusIndicator()
        {
            var focused = new VisualElement[] { CardNumberField, ExpirationDateField, CvvField, PinField, CompanyNameField, FirstNameField, LastNameField, AddressField, Address2Field, ZipCodeField, NoteField }
                .FirstOrDefault(f => f.IsFocused);
            if (focused != null)
                _ = scroll.ScrollToAsync(focused, ScrollToPosition.MakeVisible, false);
        }

        private void BuildUiControlContainer() => ConstructorQueueInit();

        private void OnShowSubtotalEntry() => SubtotalField.IsVisible = ViewModel.ShowSubtotalEntry;

        private void OnShowAddressEntry() => AddressField.IsVisible = Address2Field.IsVisible = ViewModel.ShowAddressEntry;

        private void OnShowNotesEntry() => NoteField.IsVisible = ViewModel.ShowNotesEntry;

        /// <summary>
        /// A completion that sets itself after the timeout when nothing sets it before.
        /// </summary>
        private static TimedCompletion TaskCompletionSourceHandler<T>(int timeoutMilliseconds) => new TimedCompletion(timeoutMilliseconds);
    }

    public class TimedCompletion
    {
        private readonly TaskCompletionSource<object> source = new TaskCompletionSource<object>();

        public TimedCompletion(int timeoutMilliseconds)
        {
            Task.Delay(timeoutMilliseconds).ContinueWith(_ => source.TrySetResult(null));
        }

        public Task Task => source.Task;

        public void SetResult() => source.TrySetResult(null);
    }

    /// <summary>
    /// Asks whether the keyboard is open and tells the listeners waiting once for the answer.
    /// </summary>
    public static class KeyboardMethodDependency
    {
        private static readonly List<Action<bool>> listeners = new List<Action<bool>>();

        public static bool IsKeyboardOpen { get; set; }

        public static void ListenOnIsKeyboardOpenOnce(Action<bool> handler)
        {
            lock (listeners)
                listeners.Add(handler);
        }

        /// <summary>
        /// Answers the waiting listeners; false, so a timer that asks stops.
        /// </summary>
        public static bool RequestIsKeyboardOpen()
        {
            List<Action<bool>> waiting;
            lock (listeners)
            {
                waiting = listeners.ToList();
                listeners.Clear();
            }
            waiting.ForEach(l => l(IsKeyboardOpen));
            return false;
        }
    }

    /// <summary>
    /// An entry the keyed view focuses by setting IsFocused.
    /// </summary>
    public class FocusableField : Entry
    {
        public new bool IsFocused
        {
            get => base.IsFocused;
            set
            {
                if (value)
                    Focus();
                else if (base.IsFocused)
                    Unfocus();
            }
        }
    }

    public enum ManViewLayoutType
    {
        Inline,
        Slide
    }

    public enum VpAmountManViewLayoutType
    {
        Inline,
        Slide
    }

    public enum RevealableContentPlaceholderType
    {
        None,
        Notes
    }

    /// <summary>
    /// How the keyed view lays out the zip code and the amount.
    /// </summary>
    public class ManualLayoutSettings
    {
        public ManViewLayoutType ZipCodeLocationOptionPreview { get; set; }
        public VpAmountManViewLayoutType LayoutOptionPreview { get; set; }
    }

    /// <summary>
    /// What the view shows in the notes' place.
    /// </summary>
    public class RevealableContent
    {
        public RevealableContentPlaceholderType RevealableContentPlaceholderType { get; set; }
    }

    public class ScrollState
    {
        public bool IsScrolling { get; set; }
    }

    public partial class TooltipMessageFrame
    {
        /// <summary>
        /// Shows the message for the tooltip tapped.
        /// </summary>
        public void Setup(TooltipFrame tooltipFrame, string message)
        {
            Text = message;
            IsVisible = true;
        }
    }

    public partial class CameraCardCaptureViewModel
    {
        /// <summary>
        /// A card scan is under way: between the scanner opening and closing.
        /// </summary>
        public bool IsScanning { get; set; }
    }

    public abstract partial class AbstractManualViewModel
    {
        private FocusableTargetType? _focusedTarget;
        private bool _showSubtotalEntry;
        private bool _showAddressEntry = true;
        private bool _showNotesEntry;
        private bool _isInDefaultState;
        private Xamarin.Forms.Command _backCommand;
        private Xamarin.Forms.Command _nextCommand;

        public ManualLayoutSettings SettingsViewModel { get; } = new ManualLayoutSettings();
        public RevealableContent PENotes { get; } = new RevealableContent();
        public ScrollState ScrollListViewAdapter { get; } = new ScrollState();

        public bool SkipZipCodeNextPreviousHandling { get; set; }
        public bool SkipAmountNextPreviousHandling { get; set; }
        public bool InitialChargeAmount => FieldVisibilityViewModel.ChargeAmountVisible && (AmountViewModel?.AmountNumeric ?? 0) == 0;
        public bool SoftwareShowsSubtotalPage => false;
        public bool CanUseSubtotal => false;
        public bool AllowHideKeypad => false;
        public int? ZipCodeAfterRegionIndex => null;
        public int? AmountAfterLevelIndex => null;

        /// <summary>
        /// The fields the keyed view steps through, in order, and the one focused.
        /// </summary>
        private static readonly FocusableTargetType[] FocusOrder =
        {
            FocusableTargetType.Amount, FocusableTargetType.CardNumber, FocusableTargetType.ExpirationDate, FocusableTargetType.Cvv,
            FocusableTargetType.CompanyName, FocusableTargetType.FirstName, FocusableTargetType.LastName, FocusableTargetType.Address,
            FocusableTargetType.Address2, FocusableTargetType.ZipCode, FocusableTargetType.Notes
        };

        public FocusableTargetType? FocusedTarget { get => _focusedTarget; set { _focusedTarget = value; OnPropertyChanged(); } }

        public bool IsZipCodeFocused => FocusedTarget == FocusableTargetType.ZipCode;
        public bool IsAmountFocused => FocusedTarget == FocusableTargetType.Amount;
        public bool IsSubtotalFocused => FocusedTarget == FocusableTargetType.Subtotal;

        public void FocusPrevious() => StepFocus(-1);

        public void FocusNext() => StepFocus(1);

        private void StepFocus(int step)
        {
            var index = FocusedTarget.HasValue ? Array.IndexOf(FocusOrder, FocusedTarget.Value) + step : 0;
            if (index >= 0 && index < FocusOrder.Length)
                FocusedTarget = FocusOrder[index];
        }

        /// <summary>
        /// Back and Next step the focus while there is a field before or after the focused one.
        /// </summary>
        public Xamarin.Forms.Command BackCommand => _backCommand ?? (_backCommand = new Xamarin.Forms.Command(FocusPrevious,
            () => FocusedTarget.HasValue && Array.IndexOf(FocusOrder, FocusedTarget.Value) > 0));

        public Xamarin.Forms.Command NextCommand => _nextCommand ?? (_nextCommand = new Xamarin.Forms.Command(FocusNext,
            () => !FocusedTarget.HasValue || Array.IndexOf(FocusOrder, FocusedTarget.Value) < FocusOrder.Length - 1));

        public bool ShowSubtotalEntryDidIndicated { get; private set; }
        public bool ShowAddressEntryDidIndicated { get; private set; }
        public bool ShowNotesEntryDidIndicated { get; private set; }

        public bool ShowSubtotalEntry { get => _showSubtotalEntry; set { _showSubtotalEntry = value; ShowSubtotalEntryDidIndicated = true; OnPropertyChanged(); } }
        public bool ShowAddressEntry { get => _showAddressEntry; set { _showAddressEntry = value; ShowAddressEntryDidIndicated = true; OnPropertyChanged(); } }
        public bool ShowNotesEntry { get => _showNotesEntry; set { _showNotesEntry = value; ShowNotesEntryDidIndicated = true; OnPropertyChanged(); } }

        public bool IsInDefaultState { get => _isInDefaultState; set { _isInDefaultState = value; OnPropertyChanged(); } }

        public void FocusableQueueKeyboardHandler(bool keyboardOpen, bool animateFloatingActionMessages)
        {
            KeyboardOpen = keyboardOpen;
            KeyboardMethodDependency.IsKeyboardOpen = keyboardOpen;
        }
    }
}
