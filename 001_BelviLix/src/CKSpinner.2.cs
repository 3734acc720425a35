/*
 * Keeps a selected value, an item source and two integer bounds in write-only fields; nothing here
 * reads them.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace BelviLix
{
    /// <seealso cref="Xamarin.Forms.Grid" />
    public class CKSpinner : Grid
    {
        private object _selectedValue;
        private IEnumerable<Object> _itemSource;
        private int _minimumValue;
        private int _maximumValue;

        public object SelectedValue { set { _selectedValue = value; } }

        public IEnumerable<Object> ItemSource { set {  _itemSource = value; } }

        /// <summary>
        /// The minimum is never compared with the maximum, so any pair is accepted.
        /// </summary>
        public int MinimumValue { set { _minimumValue = value; } }
        public int MaximumValue { set { _maximumValue = value; } }
    }
}
