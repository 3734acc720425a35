/*
 * A picker model for a list of strings. It stores the rows, the selected and unselected text
 * colors and a callback, and on a row tap it records the string at that row and passes it to the
 * callback. SetItemSource only swaps the list; it does not reload the picker.
 */
using BelviLix.Common;
using CoreGraphics;
using Foundation;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKPickerViewModel : UIPickerViewModel
    {
        private CKPickerSelectedChanged pickerSelectedChanged;
        private string SelectedItem;
        private IList<string> ItemsSource
        {
            set
            {
                this.itemsSource = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IList<string> itemsSource;

        public UIColor SelectedItemTextColor
        {
            set
            {
                this.selectedItemTextColor = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private UIColor selectedItemTextColor;

        public UIColor UnselectedItemTextColor
        {
            set
            {
                this.unselectedItemTextColor = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private UIColor unselectedItemTextColor;

        /// <summary>
        /// Null colors default to black for selected text and white for unselected text.
        /// </summary>
        public CKPickerViewModel(IList<string> itemsSource, CKPickerSelectedChanged pickerSelectedChanged, Color initialSelectedItemTextColor, Color initialUnselectedItemTextColor)
        {
            ItemsSource = itemsSource;
            this.pickerSelectedChanged = pickerSelectedChanged;
            SelectedItemTextColor = initialSelectedItemTextColor?.ToPlatform() ?? UIColor.Black;
            UnselectedItemTextColor = initialUnselectedItemTextColor?.ToPlatform() ?? UIColor.White;
        }

        public void SetItemSource(IList<string> items)
        {
            this.itemsSource = items;
        }

        /// <summary>
        /// Holds the last tapped string, or null until the first tap.
        /// </summary>
        public string GetSelectedItem { get { return SelectedItem; } }
        public IList<string> GetItemsSource { get { return itemsSource; } }

        /// <summary>
        /// Row indexes the list and component is ignored. The string is stored before the callback
        /// runs, so GetSelectedItem already returns it inside the callback.
        /// </summary>
        public override void Selected(UIPickerView pickerView, nint row, nint component)
        {
            SelectedItem = itemsSource[(int)row];

            pickerSelectedChanged(SelectedItem);
        }
    }
}
