using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A field of CustomerNewTransactionPage: the focus target it stands for, a numeric keyboard
    /// on request, and a mask of literals and bracketed digit slots, e.g. "$[00000000].[00]".
    /// </summary>
    public class CustomerTransactionEntry : CKEntry
    {
        public CustomerTransactionEntry()
        {
            TextChanged += (s, e) => ApplyTemplate();
        }

        public CustomerNewTransactionPage.FocusableTargetTypeForCustomerTransaction FocusableTarget { get; set; }

        public bool IsValueNumericKeyboardInput { set => Keyboard = value ? Keyboard.Numeric : Keyboard.Default; }

        public string Mask { get; set; }

        /// <summary>
        /// Re-types the text through the mask: the digit runs of the text fill the mask's slot
        /// groups in order, each cut to its group's length, behind the literals before the group.
        /// </summary>
        public void ApplyTemplate()
        {
            if (string.IsNullOrEmpty(Mask) || string.IsNullOrEmpty(Text))
                return;
            var parts = Regex.Split(Text, "[^0-9]+").Where(p => p.Length > 0).ToArray();
            var masked = new StringBuilder();
            int part = 0, position = 0;
            foreach (Match group in Regex.Matches(Mask, @"\[(0*)\]"))
            {
                if (part >= parts.Length)
                    break;
                masked.Append(Mask, position, group.Index - position);
                var digits = parts[part++];
                masked.Append(digits, 0, Math.Min(digits.Length, group.Groups[1].Length));
                position = group.Index + group.Length;
            }
            Text = masked.ToString();
        }
    }

    public static class CustomerTransactionEntryExtensions
    {
        static Point AbsolutePosition(VisualElement view)
        {
            double x = 0, y = 0;
            for (var element = view; element != null; element = element.Parent as VisualElement)
            {
                x += element.X;
                y += element.Y;
            }
            return new Point(x, y);
        }

        /// <summary>
        /// Top to bottom, then left to right, by position on the screen.
        /// </summary>
        public static IEnumerable<T> OrderBySpatial<T>(this IEnumerable<T> views, bool removeDuplicates) where T : VisualElement
        {
            var ordered = views.OrderBy(v => AbsolutePosition(v).Y).ThenBy(v => AbsolutePosition(v).X);
            return removeDuplicates ? ordered.Distinct() : ordered;
        }

        /// <summary>
        /// Scrolls so the view's top sits at the top of the scroll view, from absolute positions.
        /// </summary>
        public static void AdjustScrollDetailsForSelectedEntryUsingAbsoluteValue(this ScrollView scrollView, View view)
        {
            var y = AbsolutePosition(view).Y - AbsolutePosition(scrollView).Y;
            scrollView.ScrollToAsync(0, Math.Max(0, y), false);
        }
    }
}
