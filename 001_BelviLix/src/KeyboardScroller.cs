/*
 * Scrolls a ScrollView so the focused registered element stays above the on-screen keyboard. A
 * page calls Init with its ScrollView, registers elements with focus checks, supplies a
 * content-height delegate and forwards lifecycle and keyboard events. OnAppearing starts tracking
 * the scroll offset used by the visibility test. On each keyboard event the focused element's
 * bottom edge, less the last scroll offset, is compared with the keyboard's top edge, and the view
 * scrolls when the element is covered.
 */
using BelviLix.Common;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Autofac;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace BelviLix
{
    public class KeyboardScroller : IContentPageLifecycleObserver
    {
        public double KeyboardOffset { get; set; } = 20;

        /// <summary>
        /// Set while a keyboard event is handled, so events that overlap it are dropped rather than
        /// queued.
        /// </summary>
        bool processing;

        ScrollView scroll;

        Func<double> contentHeightDelegate;

        IPlatformKeyboardConfiguration platformKeyboardConfiguration;
        ILogger logger;

        /// <summary>
        /// Created only by Register, so an element must be registered before a keyboard event
        /// arrives with a usable content height.
        /// </summary>
        Dictionary<VisualElement, Func<bool>> dict;

        public void Init(ScrollView _scroll)
        {
            scroll = _scroll;

            platformKeyboardConfiguration = DIContainer.Instance.Resolve<IPlatformKeyboardConfiguration>();
            logger = DIContainer.Instance.Resolve<ILogger>();
        }

        public void Register(VisualElement element, Func<bool> isFocusedDelegate)
        {
            if (dict == null)
                dict = new Dictionary<VisualElement, Func<bool>>();

            // Registering the same element twice throws, because Dictionary.Add rejects duplicate
            // keys.
            dict.Add(element, isFocusedDelegate);
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. The processing flag is cleared only
        /// after any scroll has finished.
        /// </summary>
        public async void OnKeyboardEvent(double keyboardHeight, double additionalKeyboardHeight, bool keyboardOpen)
        {
            if (processing)
                return;
            processing = true;
            await OnKeyboardEventInternal(keyboardHeight, additionalKeyboardHeight, KeyboardOffset);

            processing = false;
        }

        double lastY = 0;
        bool animating = false;

        async Task OnKeyboardEventInternal(double keyboardHeight, double additionalKeyboardHeight, double offsetFromKeyboard=20)
        {
            double contentHeight = contentHeightDelegate?.Invoke() ?? 0;

            // A missing delegate or a height below one unit means there is no layout yet, so
            // nothing scrolls.
            if (contentHeight < 1)
            {
                return;
            }

            if (keyboardHeight <= 0)
            {
                logger.LogMessage("keyboard height invalid, aborting...");
                return;
            }



            foreach (var elementKey in dict.Keys)
            {
                Func<bool> isFocusedDelegate = dict[elementKey];

                if(isFocusedDelegate != null)
                {
                    bool isElementFocused = isFocusedDelegate();

                    if (isElementFocused)
                    {
                        double keyboardTopY;
                        // When the platform already shrinks the content for the keyboard, the
                        // content's bottom is the keyboard's top; otherwise both heights are
                        // subtracted. For example, content 800, keyboard 300 and additional 40 put
                        // the keyboard top at 460.
                        if (platformKeyboardConfiguration.IsContentResizedAfterKeyboardOpen)
                            keyboardTopY = contentHeight;
                        else
                            keyboardTopY = contentHeight - keyboardHeight - additionalKeyboardHeight;

                        double elementYDiffToRoot = 0;

                        // Adds up the Y of every VisualElement ancestor to place the element
                        // relative to the root.
                        VisualElement currentParent = elementKey.Parent as VisualElement;
                        while (currentParent != null)
                        {
                            elementYDiffToRoot += currentParent.Y;
                            currentParent = currentParent.Parent as VisualElement;
                        }

                        double elementTopY = elementKey.Y + elementYDiffToRoot;
                        double elementBottomY = elementTopY + elementKey.Height;

                        // Check whether the focused element is already visible - otherwise scroll
                        bool isElementAlreadyVisible = (elementBottomY - LastScrollY) <= keyboardTopY;
                        if (isElementAlreadyVisible)
                            break;

                        // With bottom 600, keyboard top 460 and offset 20 the target is 160. It is
                        // used as an absolute scroll position, not added to the current one.
                        double howMuch = Math.Abs(elementBottomY - keyboardTopY + offsetFromKeyboard);

                        lastY = howMuch;

                        // A scroll already running keeps its own target. The new one is stored but
                        // not applied, and the loop ends.
                        if (animating)
                            break;

                        animating = true;

                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            await Task.Delay(100);
                            await scroll.ScrollToAsync(0, lastY, true);

                            animating = false;
                        }
                        else
                        {
                            await scroll.ScrollToAsync(0, lastY, true);

                            animating = false;
                        }
                    }

                }
                
            }

        }

        internal void SetContentHeightDelegate(Func<double> del)
        {
            contentHeightDelegate = del;
        }

        internal void RemoveContentHeightDelegate()
            => contentHeightDelegate = null;

        private void Scroll_Scrolled(object sender, ScrolledEventArgs e)
        {
            LastScrollY = e.ScrollY;
        }

        double LastScrollY { get; set; }

        public void OnAppearing(double contentHeight)
        {
            // LastScrollY updates only between OnAppearing and OnDisappearing. Init must run
            // first, or scroll is null.
            scroll.Scrolled += Scroll_Scrolled;
        }

        public void OnDisappearing()
        {
            scroll.Scrolled -= Scroll_Scrolled;
        }
    }

}
