/*
 * Watches a CKEntry's text. When IsEnabled is true and InputService.IsValid accepts the text for
 * Helper.PAN, focus moves to the entry's Next; otherwise the cursor moves to the end of the new
 * text. IsEnabled defaults to false, so by default only the cursor moves.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    public class CardNumberBehavior : Behavior<CKEntry>
    {
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(CardNumberBehavior), false);

        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }

        protected override void OnAttachedTo(CKEntry bindable)
        {
            bindable.TextChanged += OnInput;

            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(CKEntry entry)
        {
            entry.TextChanged -= OnInput;

            base.OnDetachingFrom(entry);
        }

        protected async void SetCursor(object sender, TextChangedEventArgs args)
        {
            var entry = (CKEntry)sender;

            // The move is posted to the main thread, and null text puts the cursor at 0.
            await Device.InvokeOnMainThreadAsync(() => entry.CursorPosition = args.NewTextValue?.Length ?? 0);
        }

        protected void OnInput(object sender, TextChangedEventArgs args)
        {
            var entry = (CKEntry)sender;

            if (IsEnabled && InputService.IsValid(Helper.PAN, entry.Text))
                entry.Next?.Focus();
            else
                SetCursor(sender, args);
        }
    }
}
