/*
 * Restricts an entry's text to digits and the current culture's currency decimal separator, and
 * merges repeated separators into the first one once the earlier text already held a separator.
 * Each text change on the attached entry, or on the floating entry's inner field, passes the text
 * through FormatAmount and writes the result back. FormatAmount uses hasSeparator to remember
 * whether the previous text had a separator. Detaching resets that flag.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using Xamarin.Forms;

namespace BelviLix
{
    public class AmountBehaviour : Behavior<VisualElement>
    {
        private readonly Regex regex;
        private readonly string decimalSeparator;

        /// <summary>
        /// True when the last formatted text contained a separator. This state belongs to one
        /// instance, so it follows whichever entry the instance is attached to.
        /// </summary>
        private bool hasSeparator;

        public static void Setup(CKEntry entry){
            entry.Keyboard = Keyboard.Numeric;
            entry.Behaviors.Add(new AmountBehaviour());
        }

        public AmountBehaviour()
        {
            var separator = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator.ToCharArray()[0];
            // Character class matching anything that is neither a digit nor the separator;
            // FormatAmount deletes every match.
            regex = new Regex(string.Format(@"[^\d{0}]", separator));

            decimalSeparator = separator.ToString();
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            if (bindable is CKEntry entry)
                entry.TextChanged += onTextChanged;
            
            else if (bindable is CKFloatingEntry floatingEntry)
                floatingEntry.InputField.TextChanged += onTextChanged;

            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            hasSeparator = false;

            if (bindable is CKEntry entry)
                entry.TextChanged -= onTextChanged;
            
            else if (bindable is CKFloatingEntry floatingEntry)
                floatingEntry.InputField.TextChanged -= onTextChanged;

            base.OnDetachingFrom(bindable);
        }

        private void onTextChanged(object sender, TextChangedEventArgs args)
        {
            var entry = (CKEntry)sender;
            entry.Text = FormatAmount(entry.Text);
        }

        private string FormatAmount(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return input;

            if (input?.Contains(decimalSeparator.ToString()) == true)
            {
                // Extra separators are merged only when the earlier text already had one. For
                // example, typing "." after "12.3" gives "12.3.": the first index is 2, removing
                // all separators gives "123", and reinserting gives "12.3".
                if (hasSeparator)
                {
                    var decimalPosition = input.IndexOf(decimalSeparator);
                    input = input.Replace(decimalSeparator, "");
                    input = input.Insert(decimalPosition, decimalSeparator);
                }
                else
                {
                    // The first separator to appear is kept as typed, along with any others that
                    // arrive in the same change.
                    hasSeparator = true;
                }
            }
            else
            {
                hasSeparator = false;
            }

            // Stripping runs after the merge, so the saved separator index refers to the text
            // before stripping.
            return regex.Replace(input, "");
        }
    }
}
