/*
 * Keeps a CKEntry's text in amount form. On each change, text that Utils.TryParse accepts is
 * rounded to Helper.ROUND places and written back through Format.UsdAmount, and any other text
 * loses its last character. Setup is a separate static helper that only moves the cursor to the
 * end after each change.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    [Obsolete("Not used?")]
    public class AmountBehaviour : Behavior<VisualElement>
    {
        public static void Setup(CKEntry entry)
        {
            entry.TextChanged += (sender, e) => ((CKEntry)sender).CursorPosition = e.NewTextValue?.Length ?? 0;
        }

        /// <summary>
        /// The element this behaviour is attached to must be a CKEntry, or the cast throws.
        /// </summary>
        protected override void OnAttachedTo(VisualElement bindable)
        {
            ((CKEntry)bindable).TextChanged += OnTextChanged;

            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            ((CKEntry)bindable).TextChanged -= OnTextChanged;

            base.OnDetachingFrom(bindable);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs args)
        {
            CKEntry entry = (CKEntry)sender;

            double result;
            bool running = Utils.TryParse(args.NewTextValue, out result);
            if (running)
            {
                string text;
                decimal newValue = Math.Round(Convert.ToDecimal(args.NewTextValue), Helper.ROUND);
                text = Format.Amount(newValue);
                if (entry.Text != null)
                {
                    // When the formatted text is shorter than what the entry holds, the value is
                    // made ten times smaller before rounding again, e.g. 123.4 becomes 12.34.
                    if (text.Length < entry.Text.Length)
                        newValue = Math.Round(newValue / 10, Helper.ROUND);

                    text = Format.UsdAmount(newValue);
                    // When the new text differs from the old, setting it raises TextChanged again,
                    // so this handler also runs on its own output.
                    entry.Text = text;
                }

                return;
            }

            // Null or empty text is left as it is.
            if (entry.Text != null && entry.Text.Length > 0)
                entry.Text = entry.Text.Remove(entry.Text.Length - 1);
        }
    }
}
