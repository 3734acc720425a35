/*
 * Page bound to ApplyingFilterViewModel that, each time it appears, sets up its entry control for
 * purchase filtering and scrolls toward the bottom when the keyboard opens or closes.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls;
using System;
using System.Diagnostics.CodeAnalysis;

namespace BelviLix
{
    public partial class ApplyingFilterPage : BindableNavigablePage<ApplyingFilterViewModel>, IKeyboardHandler
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnAppearing()
        {
            base.OnAppearing();
            SetEntryKeyboardAndBehaviorForFilter();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetEntryKeyboardAndBehaviorForFilter() => entry.ConfigureForPurchaseFilter();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnKeyboardEvent(double keyboardHeight, bool keyboardOpen) => TryScrollToBottom(OperatingSystem.IsAndroid() ? gridWithContent : entry);
    }
}
