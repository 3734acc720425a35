namespace BelviLix
{
    /// <summary>
    /// A filter bubble of a list whose filters are named by the enum T: the filter, its caption,
    /// its value and the text that shows the value.
    /// </summary>
    public class Bubble2<T>
    {
        public Bubble2(T filterType, string text, object value, string displayValue)
        {
            FilterType = filterType;
            Text = text;
            Value = value;
            DisplayValue = displayValue;
        }

        public T FilterType { get; }

        public string Text { get; }

        public object Value { get; }

        public string DisplayValue { get; }
    }
}
