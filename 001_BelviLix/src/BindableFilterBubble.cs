/*
 * Pairs a filter type with a value; both are fixed at construction, and the constructor does not
 * set Text or DisplayValue. HandleRemoveBubble checks FilterType to decide whether a bubble is
 * removed.
 */
namespace BelviLix
{
    public class BindableFilterBubble
    {
        private readonly string _text;
        private readonly object _value;
        private readonly string _displayValue;
        private readonly FilterType _filterType;

        public BindableFilterBubble(FilterType filterType, object value)
        {
            _filterType = filterType;
            _value = value;
        }

        public string Text => _text;
        public object Value => _value;
        public string DisplayValue => _displayValue;
        public FilterType FilterType => _filterType;
    }
}
