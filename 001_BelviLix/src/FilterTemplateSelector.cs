using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Picks a filter row's template: a separator, the open (expanded) row, or the closed one.
    /// The rows of every filter list have IsSeparator and IsOpen.
    /// </summary>
    public class FilterTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CollapsedTemplate { get; set; }
        public DataTemplate ExpandedTemplate { get; set; }
        public DataTemplate SeparatorTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            dynamic filter = item;
            if (filter.IsSeparator) return SeparatorTemplate;
            return filter.IsOpen ? ExpandedTemplate : CollapsedTemplate;
        }
    }
}
