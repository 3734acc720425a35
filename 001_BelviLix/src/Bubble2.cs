namespace BelviLix
{
    /// <summary>
    /// One applied filter shown as a bubble: its filter type, the label text, the value the filter
    /// uses and the value as shown.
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
