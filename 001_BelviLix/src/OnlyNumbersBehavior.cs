using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Keeps only the digits an entry is given, at most <see cref="MaxDigits"/> of them when it is set.
    /// </summary>
    public class OnlyNumbersBehavior : Behavior<View>
    {
        public int MaxDigits { get; set; }

        // Attached to an entry, or to a CKFloatingEntry, whose InputField it watches.
        static Entry EntryOf(View view) => view as Entry ?? (view as CKFloatingEntry)?.InputField;

        protected override void OnAttachedTo(View view)
        {
            base.OnAttachedTo(view);
            EntryOf(view).TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(View view)
        {
            EntryOf(view).TextChanged -= OnTextChanged;
            base.OnDetachingFrom(view);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var text = string.Concat((e.NewTextValue ?? string.Empty).Where(char.IsDigit));
            if (MaxDigits > 0 && text.Length > MaxDigits)
                text = text.Substring(0, MaxDigits);
            if (text != (e.NewTextValue ?? string.Empty))
                ((Entry)sender).Text = text;
        }
    }
}
