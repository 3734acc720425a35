using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviLix
{
    /// <summary>
    /// The app's keyed view: the fields Previous and Next step through, the keyboard, and what the page hosting it
    /// asks of it (clear, show, hide, the scan button).
    /// </summary>
    public partial class AppManualView
    {
        public List<KeyValuePair<IFocusableTarget, Func<bool>>> ElementsForKeyboardNextAndPreviousFeature => this.FocusableTargetsWithVisibility();

        private IDeviceInfo DeviceInfo => KeyboardDeviceInfo.Current;

        private Page FindFeatureMasterPage()
        {
            Element element = this;
            while (element != null && !(element is Page))
                element = element.Parent;
            return element as Page;
        }

        private IFocusableTarget FocusFollowingElement(IFocusableTarget currentFocused, bool doForward) => this.FollowingFocusableTarget(currentFocused, doForward);

        public void Clear() => ViewModel?.CleanForm();

        public void ClearLookupFields()
        {
            if (ViewModel == null)
                return;
            ViewModel.AvsStreet = "";
            ViewModel.AvsZip = "";
        }

        public void SubscribeToKeyboardFrameChanged() => AttachFocusedAndUnfocusedEventsToControlsForKeyboardNextAndPreviousFeature();

        public void UnsubscribeFromKeyboardFrameChanged()
        {
            foreach (var target in this.ForAllFocusableTargets())
                target.Focused -= Focused_SetCurrentlyFocused;
        }

        public void DisplayDisclaimer() => disclaimer.IsVisible = true;

        public void DisplayScanButton(bool show) => scanButton.IsVisible = show;

        public void Hide() => IsVisible = false;

        public void Show() => IsVisible = true;
    }

    /// <summary>
    /// The keyboard as the keyed views drive it: closing it asks the focused field to let go.
    /// </summary>
    public interface IDeviceInfo
    {
        Action OnDismissKeyboardRequested { get; set; }
        void CloseKeyboard();
        void OpenKeyboard();
        void OnCardRead();
        void InvokeRunOnContextual(Action action);
        T AssertNotNull<T>(T value) where T : class;
    }

    public class KeyboardDeviceInfo : IDeviceInfo
    {
        public static KeyboardDeviceInfo Current { get; } = new KeyboardDeviceInfo();

        public Action OnDismissKeyboardRequested { get; set; }

        public void CloseKeyboard() => OnDismissKeyboardRequested?.Invoke();

        /// <summary>
        /// The keyboard opens with the field that takes the focus; nothing more to do.
        /// </summary>
        public void OpenKeyboard()
        {
        }

        /// <summary>
        /// A card was read: the keyboard goes.
        /// </summary>
        public void OnCardRead() => CloseKeyboard();

        public void InvokeRunOnContextual(Action action) => Device.BeginInvokeOnMainThread(action);

        public T AssertNotNull<T>(T value) where T : class => value ?? throw new InvalidOperationException(typeof(T).Name + " is required here");
    }

    /// <summary>
    /// A page that shows a transaction form over its own keyboard.
    /// </summary>
    public interface ITransactionView
    {
        IKeyboardPointer KeyboardPointer { get; }
    }

    public interface IKeyboardPointer
    {
        bool CurrentKeyboardIsAlwaysCardScannerKeyboard { get; }
    }

    public static class FocusableTargetExtensions
    {
        public static IEnumerable<IFocusableTarget> ForAllFocusableTargets(this Element element) => element.Descendants().OfType<IFocusableTarget>();

        /// <summary>
        /// The view's focusable fields in order, each with whether it shows (the next/previous feature's list).
        /// </summary>
        public static List<KeyValuePair<IFocusableTarget, Func<bool>>> FocusableTargetsWithVisibility(this Element element) =>
            element.ForAllFocusableTargets().Select(t => new KeyValuePair<IFocusableTarget, Func<bool>>(t, () => ((VisualElement)t).IsVisible)).ToList();

        /// <summary>
        /// The shown field after (or before) the one focused; null at either end.
        /// </summary>
        public static IFocusableTarget FollowingFocusableTarget(this INextPreviousElementRegistration view, IFocusableTarget currentFocused, bool doForward)
        {
            var shown = view.ElementsForKeyboardNextAndPreviousFeature.Where(e => e.Value()).Select(e => e.Key).ToList();
            var next = shown.IndexOf(currentFocused) + (doForward ? 1 : -1);
            return next >= 0 && next < shown.Count ? shown[next] : null;
        }

        public static void ForAllFocusableTargets(this Element element, Action<IFocusableTarget> action)
        {
            foreach (var target in element.ForAllFocusableTargets().ToList())
                action(target);
        }

        public static bool TryFocus(this IFocusableTarget target)
        {
            target.InvokeFocus();
            return true;
        }

        public static void TryUnfocus(this IFocusableTarget target) => (target as VisualElement)?.Unfocus();

        public static T AssertNotNull<T>(this T value) where T : class => value ?? throw new InvalidOperationException(typeof(T).Name + " is required here");
    }

    public abstract partial class AbstractManualViewModel
    {
        public IDeviceInfo DeviceInfo => KeyboardDeviceInfo.Current;
    }
}
