using System.Collections.Generic;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// A string-only picker; the selected item is not checked against the list and may be null or a
    /// value not in it.
    /// </summary>
    public class CKPicker : View
    {
        private IList<string> _itemsSource;
        private string _selectedItem;
        private Color _selectedItemTextColor;
        private Color _unselectedItemTextColor;

        /// <summary>
        /// Initializes a new instance of the <see cref="CKPicker"/> class.
        /// </summary>
        public CKPicker()
        {
        }

        /// <summary>
        /// Stored by reference, so the caller still owns the list and any later edits to it.
        /// </summary>
        public IList<string> ItemsSource { set { _itemsSource = value; } }

        public string SelectedItem { set { _selectedItem = value; } }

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
