using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Keeps an observable item list and a selected item in write-only fields; this class neither
    /// checks that the selected item is in the list nor reacts when the collection changes.
    /// </summary>
    public class CKObservablePicker : View
    {
        private ObservableCollection<Object> _itemsSource;
        private Object _selectedItem;
        private Color _selectedItemTextColor;
        private Color _unselectedItemTextColor;

        /// <summary>
        /// Initializes a new instance of the <see cref="CKObservablePicker"/> class.
        /// </summary>
        public CKObservablePicker()
        {
            
        }

        /// <summary>
        /// The collection reference is stored as given, so later changes made by the caller are
        /// seen through this field.
        /// </summary>
        public ObservableCollection<Object> ItemsSource { set { _itemsSource = value; } }

        public Object SelectedItem { set { _selectedItem = value; } }

        /// <summary>
        /// Gets or sets the selected text color.
        /// </summary>
        /// <value>
        /// The selected text color.
        /// </value>
        public Color SelectedItemTextColor { set { _selectedItemTextColor = value; } }

        /// <summary>
        /// Gets or sets the unselected color of the text.
        /// </summary>
        /// <value>
        /// The unselected color of the text.
        /// </value>
        public Color UnselectedItemTextColor { set { _unselectedItemTextColor = value; } }
    }
}
