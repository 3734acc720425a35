/*
 * A list view with two bindable properties, an item source and an item template. A change to
 * either property runs ShowItems, which clears the children of the inner grid named grid once both
 * values are non-null.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BelviLix.Common;
using System.Runtime.CompilerServices;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CKMultiColumnListView : CKGrid
    {
        /// <summary>
        /// Typed as object, so any value can be bound. On a change, the as-cast finds the owning
        /// view and calls ShowItems; if the bindable is some other type, the call is skipped.
        /// </summary>
        public static readonly BindableProperty ItemSourceProperty = BindableProperty.Create(nameof(ItemSource), typeof(object), typeof(CKMultiColumnListView), null, BindingMode.TwoWay, propertyChanged: (bindableElement, newValue, oldValue) =>
        {
            var view = bindableElement as CKMultiColumnListView;
            if (view != null)
            {
                view.ShowItems();
            }
        });
        public object ItemSource
        {
            set { SetValue(ItemSourceProperty, value); }
            get { return GetValue(ItemSourceProperty); }
        }

        /// <summary>
        /// Takes the same change path as the item source. Whichever of the two is set second is the
        /// assignment that finds both present.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CKMultiColumnListView), null, BindingMode.TwoWay, propertyChanged: (bindableElement, newValue, oldValue) =>
        {
            var view = bindableElement as CKMultiColumnListView;
            if (view != null)
            {
                view.ShowItems();
            }
        });
        public DataTemplate ItemTemplate
        {
            set { SetValue(ItemTemplateProperty, value); }
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
        }

        public CKMultiColumnListView()
        {
            InitializeComponent();
        }

        private void ShowItems()
        {
            // With either value null, the grid keeps its current children.
            if (ItemTemplate != null && ItemSource != null)
            {
                grid.Children.Clear();
            }
        }
    }
}
