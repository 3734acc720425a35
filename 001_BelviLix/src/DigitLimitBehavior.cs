/*
 * Keeps an Entry's text to digits only and to at most NumberOfDigits characters. It handles
 * TextChanged while attached and rewrites Text whenever either rule fails.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    public class DigitLimitBehavior : Behavior
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int maxLength;

        protected override void OnAttachedTo(BindableObject bindable)
        {
            base.OnAttachedTo(bindable);
            (bindable as Entry).TextChanged += InputField_TextChanged;
        }

        protected override void OnDetachingFrom(BindableObject bindable)
        {
            base.OnDetachingFrom(bindable);
            (bindable as Entry).TextChanged -= InputField_TextChanged;
        }

        public int NumberOfDigits { set { maxLength = value; } }

        private void InputField_TextChanged(object sender, TextChangedEventArgs e)
        {
            var editor = (Entry)sender;
            var text = e.NewTextValue;
            // Non-digits are dropped, so "1a2" becomes "12"; empty text passes through untouched.
            if (text.Length > 0 && !(text.All(char.IsDigit)))
            {
                text = string.Concat(text.Where(char.IsDigit));
                editor.Text = text;
            }
            // Only one character is cut per event, but setting Text raises TextChanged again, so
            // with a limit of 3, "12345" becomes "1234" and then "123". If NumberOfDigits is never
            // set, the limit is 0.
            if (text.Length > maxLength)
            {
                editor.Text = text.Remove(text.Length - 1);
            }
        }
    }
}
