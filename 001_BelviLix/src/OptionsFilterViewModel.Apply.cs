using System.Collections.Generic;

namespace BelviLix
{
    public partial class OptionsFilterViewModel
    {
        /// <summary>
        /// The options of one filter; applying them sends the filter's result and goes back.
        /// </summary>
        public OptionsFilterViewModel(FilterType type, string title, Dictionary<object, string> items, object[] defaultSelectedItems = null)
            : base(title, items, defaultSelectedItems)
        {
            _type = type;
            CustomApplySelection = _ => ApplyClick();
        }
    }
}
