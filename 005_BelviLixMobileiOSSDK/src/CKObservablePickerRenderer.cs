/*
 * Renders a CKObservablePicker as a native UIPickerView, using a nested model that serves rows
 * from the element's items and reports taps back. OnElementChanged builds the model, subscribes to
 * the element's CollectionChanged, syncs the selection and installs the control. On iOS before 16
 * it then squashes the picker's subviews to zero height. A row tap flows from the model's Selected
 * into ValueChanged, which writes the element's SelectedItem; that property change comes back
 * through OnElementPropertyChanged into Select. Collection changes swap the model's item list and
 * reload the picker for add, remove and reset.
 */
using CoreGraphics;
using Foundation;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKObservablePickerRenderer : ViewRenderer<CKObservablePicker, UIPickerView>
    {
        public delegate void CKObservablePickerSelectedChanged(object selectedValue);

        public CKObservablePickerRenderer() : base()
        {
        }

        /// <summary>
        /// Builds the native control only for a newly attached element; when an old element is
        /// being replaced, or the element is detached, it returns right after the base call.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<CKObservablePicker> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null || Element == null)
            {
                return;
            }

            // ValueChanged is handed to the model as the callback it invokes on each row
            // selection.
            var model = new CKObservablePickerViewModel(GetItems(),
                                                        ValueChanged,
                                                        Element.SelectedItemTextColor,
                                                        Element.UnselectedItemTextColor);

            var picker = new UIPickerView
            {
                Model = model
            };

            Element.CollectionChanged += Element_CollectionChanged;

            // Syncs the element's selected index to its current SelectedItem before the control is
            // installed.
            Select(picker, Element.SelectedItem);

            SetNativeControl(picker);
            // Must run after SetNativeControl because it reads Control and its subviews.
            CleanPickerViewSelectionView();
        }

        /// <summary>
        /// An items source that already is an ObservableCollection&lt;object&gt; is returned as is,
        /// so the model shares the element's collection. Any other enumerable is copied into a new
        /// collection, and a null source gives null.
        /// </summary>
        private ObservableCollection<object> GetItems()
        {
            if (Element.ItemsSource == null) return null;
            return Element.ItemsSource as ObservableCollection<object>
                   ?? new ObservableCollection<object>(Element.ItemsSource.Cast<object>());
        }

        private void CleanPickerViewSelectionView()
        {
            // On iOS 16 and later the picker's subviews are left unchanged.
            if (OperatingSystem.IsIOSVersionAtLeast(16)) return;

            var pickerModel = Control.Model as CKObservablePickerViewModel;
            // When the selected and unselected colors match, the selected text color becomes
            // transparent; otherwise it keeps the element's selected color.
            pickerModel.SelectedItemTextColor = (Element.SelectedItemTextColor.IsSameColorAs(Element.UnselectedItemTextColor) ? Colors.Transparent : Element.SelectedItemTextColor).ToPlatform();

            if (pickerModel != null)
            {
                // Each direct subview moves down by 0.55 of its height and collapses to zero
                // height; a 40-point subview at Y 100 becomes a frame at Y 122 with height 0.
                for (int i = 0; i < Control.Subviews.Length; i++)
                {
                    var temp = 1.1 / 2.0;
                    var height = Control.Subviews[i].Frame.Height;
                    var r = (nfloat)(height * temp);

                    var newFrame = new CGRect(Control.Subviews[i].Frame.X,
                                              Control.Subviews[i].Frame.Y + r,
                                              Control.Subviews[i].Frame.Width,
                                              0);

                    Control.Subviews[i].Frame = newFrame;
                }
            }
        }

        private void ValueChanged(object selectedValue)
        {
            // Writes and calls SelectValue only when the tapped value differs by reference from
            // the current SelectedItem.
            if (Element.SelectedItem != selectedValue)
            {
                Element.SelectedItem = selectedValue;
                // SelectValue receives null when the value is not a CKListItem.
                Element.SelectValue(selectedValue as CKListItem);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only SelectedItem changes re-sync the picker; other properties are left to the base
            // renderer.
            if (e.PropertyName == CKObservablePicker.SelectedItemProperty.PropertyName)
            {
                Select(Control, Element.SelectedItem);
            }
        }

        private void Element_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            (Control?.Model as CKObservablePickerViewModel)?.SetItemSource(GetItems(), null);

            // The model already holds the new list, so this only decides whether to refresh rows:
            // add, remove and reset reload every component, while move and replace leave the
            // picker as drawn.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    Control.ReloadAllComponents();
                    break;
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Replace:
                    break;
            }
        }

        private void Select(UIPickerView pickerView, object selectedItem)
        {
            // Finds the index of the first item equal to selectedItem. With no match
            // FirstOrDefault yields 0, so the first row is chosen. For items A, B, C and selection
            // C, the position is 2.
            var position = Element.ItemsSource
                                  .Cast<object>()
                                  .Select((item, index) => new { item, index })
                                  .Where(x => x.item.Equals(selectedItem))
                                  .Select(x => x.index)
                                  .FirstOrDefault();

            Element.Select(position);
        }

        /// <summary>
        /// A picker model that holds the item list, the two text colors and the selection callback;
        /// the colors can only be written from outside.
        /// </summary>
        public class CKObservablePickerViewModel : UIPickerViewModel
        {
            private CKObservablePickerSelectedChanged pickerSelectedChanged;
            private object SelectedItem;
            private ObservableCollection<object> ItemsSource
            {
                set
                {
                    this.itemsSource = value;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private ObservableCollection<object> itemsSource;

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
            /// A null color falls back to black for selected text and white for unselected text.
            /// </summary>
            public CKObservablePickerViewModel(ObservableCollection<object> itemsSource, CKObservablePickerSelectedChanged pickerSelectedChanged, Color initialSelectedItemTextColor, Color initialUnselectedItemTextColor)
            {
                this.ItemsSource = itemsSource;

                this.pickerSelectedChanged = pickerSelectedChanged;
                this.SelectedItemTextColor = initialSelectedItemTextColor?.ToPlatform() ?? UIColor.Black;
                this.UnselectedItemTextColor = initialUnselectedItemTextColor?.ToPlatform() ?? UIColor.White;
            }

            /// <summary>
            /// Moves the given handler from the old collection to the new one; the renderer passes
            /// null, so its calls only swap the list.
            /// </summary>
            public void SetItemSource(ObservableCollection<object> items, NotifyCollectionChangedEventHandler ViewModel_CollectionChanged)
            {
                if (this.itemsSource != null)
                    this.itemsSource.CollectionChanged -= ViewModel_CollectionChanged;

                this.itemsSource = items;

                if (this.itemsSource != null)
                    this.itemsSource.CollectionChanged += ViewModel_CollectionChanged;
            }

            public ObservableCollection<object> GetItemsSource { get { return this.itemsSource; } }

            /// <summary>
            /// Row is used directly as an index into itemsSource and component is ignored; the
            /// picked object then goes to the callback, which is the renderer's ValueChanged.
            /// </summary>
            public override void Selected(UIPickerView pickerView, nint row, nint component)
            {
                SelectedItem = itemsSource[(int)row];
                pickerSelectedChanged(SelectedItem);
            }
        }
    }
}
