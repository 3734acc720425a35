/*
 * Builds one view per item of the assigned source from the stored template and lays the views out
 * two to a row. ItemTemplate must be set before ItemSource, because the source setter reads the
 * template only at that moment and a later template change rebuilds nothing. Each ItemSource
 * assignment clears the old children first, then calls ShowItems to give rows and columns.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CKMultiColumnListView : CKGrid
    {
        private DataTemplate itemTemplate;

        public object ItemSource
        {
            set
            {
                this.Children.Clear();

                // An empty ReadOnlyCollection of MarketCodeAgeViewModel returns right after the
                // clear, skipping ShowItems; a null or other empty source still reaches ShowItems
                // with no children.
                if (value is ReadOnlyCollection<MarketCodeAgeViewModel>)
                {
                    if (!((ReadOnlyCollection<MarketCodeAgeViewModel>)value).Any())
                        return;
                }

                if (itemTemplate != null && value is IEnumerable && (value as IEnumerable).Cast<object>().Any())
                    foreach (var viewModel in value as IEnumerable)
                    {
                        // The template's root must be a CKGrid or this cast throws, and ShowItems
                        // depends on the same cast.
                        var content = (CKGrid)itemTemplate.CreateContent();
                        content.SetBinding(BindableObject.BindingContextProperty, new Binding(".") { Source = viewModel });
                        this.Children.Add(content);
                    }
                ShowItems();
            }
        }

        public DataTemplate ItemTemplate
        {
            set { itemTemplate = value; }
        }

        public CKMultiColumnListView()
        {
            InitializeComponent();
        }

        private void ShowItems()
        {
            // Index i goes to column i % 2 and row i / 2, so five items land at (row 0, col 0),
            // (0,1), (1,0), (1,1), (2,0), with the odd last item alone in column 0.
            var items = this.Children.Select(child => (CKGrid)child).ToList();
            int i = 0;
            while (i < items.Count)
            {
                if (i + 1 < items.Count)
                {
                    SetColumn(items[i], 0);
                    SetRow(items[i], i / 2);

                    SetColumn(items[i + 1], 1);
                    SetRow(items[i + 1], i / 2);
                    i += 2;
                }
                else
                {
                    SetColumn(items[i], 0);
                    SetRow(items[i], i / 2);
                    i += 1;
                }
            }
        }
    }
}
