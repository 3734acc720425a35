/*
 * Keeps a CKEntry formatted as a dollar amount while the user types. On each text change it strips
 * dots and dollar signs, reads the remaining digits as cents and writes back "$" plus two
 * decimals. Values at or above SubscriptionPlan.maximumTransactionAmount are capped. Setup
 * attaches the behaviour, and attaching or detaching wires OnTextChanged to the entry's
 * TextChanged.
 */
namespace BelviLix
{
    [Obsolete("Not used?")]
    public class AmountBehaviour : Behavior<VisualElement>
    {
        /// <summary>
        /// Adding the instance to Behaviors is what triggers OnAttachedTo for that entry.
        /// </summary>
        public static void Setup(CKEntry entry)
        {
            entry.Behaviors.Add(new AmountBehaviour());
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            // The cast means this only works on a CKEntry; any other element throws
            // InvalidCastException when attached.
            base.OnAttachedTo(bindable);
            ((CKEntry)bindable).TextChanged += OnTextChanged;
        }
        protected override void OnDetachingFrom(VisualElement bindable)
        {
            base.OnDetachingFrom(bindable);
            ((CKEntry)bindable).TextChanged -= OnTextChanged;
        }

        /// <summary>
        /// Writing Text here raises TextChanged again. "$12.34" strips to "1234", divides to 12.34
        /// and writes "$12.34" again, so the second pass sets an unchanged value.
        /// </summary>
        void OnTextChanged(Object sender, TextChangedEventArgs args)
        {
            string text = ((CKEntry)sender).Text;
            // Clean the text to only include valid numerical characters
            string cleanedText = text.ToString().Replace(".", "").Replace("$", "");
            decimal parsedValue;

            // Text that is empty after stripping, such as "$", or that holds letters, fails to
            // parse and resets to "$0.00".
            if (!decimal.TryParse(cleanedText, out parsedValue))
            {
                // Reset to 0.00 if the parsing fails
                ((CKEntry)sender).Text = "$0.00";
                return;
            }

            decimal formattedAmount;

            if (parsedValue == 0)
            {
                formattedAmount = 0.00M;
            }
            else if (parsedValue.Equals(Convert.ToDecimal(SubscriptionPlan.maximumTransactionAmount)) || parsedValue > Convert.ToDecimal(SubscriptionPlan.maximumTransactionAmount))
            {
                // The cap is compared with the undivided digits, so with a cap of 500 the text
                // "$5.00" (500) is replaced by "$500.00".
                var correctTransactionAmount = String.Format("{0:f2}", Convert.ToDecimal(SubscriptionPlan.maximumTransactionAmount));

                ((CKEntry)sender).Text = $"${correctTransactionAmount}";
                return;
            }
            else
            {
                /* Convert and properly format the cleaned text */
                var correctedDecimal = decimal.Parse(cleanedText) / 100;
                // Digits shift in from the right: typing 5 after "$0.00" gives "$0.005", cleaned
                // to "0005", then 5 / 100 = 0.05, shown as "$0.05".
                formattedAmount = correctedDecimal;
            }

            /* Update the entry text with the formatted amount */
            ((CKEntry)sender).Text = $"${formattedAmount:f2}";
        }
    }
}
