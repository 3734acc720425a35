using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Keeps an entry's text a whole number from MinValue to MaxValue: other characters are
    /// refused and a number out of the range is brought to its nearer end. An empty entry is left empty.
    /// </summary>
    public class IntRangeBehavior : Behavior<CKEntry>
    {
        public int MinValue { get; set; }

        public int MaxValue { get; set; } = int.MaxValue;

        protected override void OnAttachedTo(CKEntry bindable)
        {
            bindable.TextChanged += OnInput;
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(CKEntry bindable)
        {
            bindable.TextChanged -= OnInput;
            base.OnDetachingFrom(bindable);
        }

        private void OnInput(object sender, TextChangedEventArgs args)
        {
            var entry = (CKEntry)sender;
            if (string.IsNullOrEmpty(args.NewTextValue))
                return;

            if (!int.TryParse(args.NewTextValue, out var value) || args.NewTextValue.StartsWith("-"))
                entry.Text = args.OldTextValue;
            else if (value > MaxValue)
                entry.Text = MaxValue.ToString();
            else if (value < MinValue)
                entry.Text = MinValue.ToString();
        }
    }
}
