using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The keyboard next/previous feature of CustomerNewTransactionContentView: the focusable
    /// fields of its card, check and common-field views, in order; focus moves along them.
    /// </summary>
    public partial class CustomerNewTransactionContentView
    {
        public List<KeyValuePair<IFocusableTarget, Func<bool>>> ElementsForKeyboardNextAndPreviousFeature =>
            this.Descendants().OfType<IFocusableTarget>()
                .Select(t => new KeyValuePair<IFocusableTarget, Func<bool>>(t, () => ((VisualElement)t).IsVisible))
                .ToList();

        public void AttachFocusedAndUnfocusedEventsToControlsForKeyboardNextAndPreviousFeature()
        {
            foreach (var element in ElementsForKeyboardNextAndPreviousFeature)
                ((VisualElement)element.Key).Focused += Focused_SetCurrentlyFocused;
        }

        public void Focused_SetCurrentlyFocused(object sender, FocusEventArgs e)
        {
            CurrentlyFocused = sender as IFocusableTarget;
        }

        public void TryFocusFollowingElement(IFocusableTarget currentFocused, bool doForward)
        {
            var shown = ElementsForKeyboardNextAndPreviousFeature.Where(e => e.Value()).Select(e => e.Key).ToList();
            var next = shown.IndexOf(currentFocused) + (doForward ? 1 : -1);
            if (next >= 0 && next < shown.Count)
                ((VisualElement)shown[next]).Focus();
        }
    }
}
