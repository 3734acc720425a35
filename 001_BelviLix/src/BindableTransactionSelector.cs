/*
 * Chooses the data template for each BindableTransaction row from its ViewType, returning
 * whichever template was assigned to the matching property.
 */
using System;
using Xamarin.Forms;

namespace BelviLix {
    public class BindableTransactionSelector : DataTemplateSelector {

        public DataTemplate LoadMoreTemplate { get; set; }

        public DataTemplate ItemTemplate { get; set; }

        public DataTemplate PlaceholderTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) {
            var viewModel = item as BindableTransaction;
            // A null item or one of any other type throws instead of falling back to a default
            // template.
            if (viewModel == null) {
                throw new ArgumentException("incorrect model type");
            }
            switch (viewModel.ViewType) {
                case BindableTransaction.ViewTypeValue.Placeholder:
                    return PlaceholderTemplate;
                case BindableTransaction.ViewTypeValue.Item:
                    return ItemTemplate;
                case BindableTransaction.ViewTypeValue.LoadMore:
                    return LoadMoreTemplate;
                // Reached only by a ViewTypeValue outside the three named members.
                default:
                    throw new NotSupportedException($"Template not supported for {viewModel.ViewType.ToString()} type");
            }
        }
    }
}
