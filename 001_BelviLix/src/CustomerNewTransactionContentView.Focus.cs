using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// The keyboard next/previous feature of CustomerNewTransactionContentView: the focusable
    /// fields of its card, check and common-field views, in order; focus moves along them.
    /// </summary>
    public partial class CustomerNewTransactionContentView
    {
        public List<KeyValuePair<IFocusableTarget, Func<bool>>> ElementsForKeyboardNextAndPreviousFeature => this.FocusableTargetsWithVisibility();

        public void AttachFocusedAndUnfocusedEventsToControlsForKeyboardNextAndPreviousFeature()
        {
            foreach (var element in ElementsForKeyboardNextAndPreviousFeature)
                ((VisualElement)element.Key).Focused += Focused_SetCurrentlyFocused;
        }

        public void Focused_SetCurrentlyFocused(object sender, FocusEventArgs e)
        {
            CurrentlyFocused = sender as IFocusableTarget;
        }

        public void TryFocusFollowingElement(IFocusableTarget currentFocused, bool doForward) => (this.FollowingFocusableTarget(currentFocused, doForward) as VisualElement)?.Focus();
    }
}
