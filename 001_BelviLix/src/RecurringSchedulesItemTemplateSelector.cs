/*
 * Gives load-more recurring schedule rows LoadMoreTemplate and every other
 * BindableRecurringSchedule ItemTemplate.
 */
using System;
using Xamarin.Forms;

namespace BelviLix {
    public class RecurringSchedulesItemTemplateSelector : DataTemplateSelector {
        public DataTemplate LoadMoreTemplate { get; set; }

        public DataTemplate ItemTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) {
            var viewModel = item as BindableRecurringSchedule;
            // A null item or one of another type throws rather than getting a template.
            if (viewModel == null) {
                throw new ArgumentException("incorrect model type");
            }
            if (viewModel.IsLoadMore) {
                return LoadMoreTemplate;
            }
            return ItemTemplate;
        }
    }
}
