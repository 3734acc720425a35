/*
 * Renders a CKPicker on iOS as a UIPickerView whose model is a CKPickerViewModel built from the
 * element. Selection flows both ways. The model's ParentValueChanged event writes the chosen
 * string into the element's SelectedItem. A SelectedItem property change scrolls the native picker
 * to the first matching entry in the model's CKPickerViewItems.
 */
using BelviLix;
using System.ComponentModel;
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;
using UIKit;
using BelviLix.Mobile.SDK.Common;
using CoreAnimation;
using CoreGraphics;
using System.Runtime.CompilerServices;
using BelviLix.Mobile.iOS.SDK;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKPickerRenderer : ViewRenderer<CKPicker, UIPickerView>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CKPickerRenderer() : base()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnElementChanged(ElementChangedEventArgs<CKPicker> e)
        {
            base.OnElementChanged(e);

            // The native control is created only once; when the element changes later, the
            // existing picker is reused and given a new model for the new element.
            if (Control == null)
            {
                //Instantiate the native control and assign it to the Control property with
                // the SetNativeControl method and subscribe to events
                UIPickerView pickerView = new UIPickerView();
                pickerView.ShowSelectionIndicator = true;
                var model = new CKPickerViewModel(Element);
                model.ParentValueChanged += this.ValueChanged;
                pickerView.Model = model;
                this.SetNativeControl(pickerView);
            }
            else if (e.NewElement != null)
            {
                // Unsubscribing the replaced model stops it from pushing values from the old
                // element into this renderer.
                if (Control.Model is CKPickerViewModel oldModel)
                    oldModel.ParentValueChanged -= this.ValueChanged;
                var model = new CKPickerViewModel(Element);
                model.ParentValueChanged += this.ValueChanged;
                Control.Model = model;
                Control.ReloadAllComponents();
            }

            // Runs after both the create path and the reuse path.
            this.CleanPickerViewSelectionView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CleanPickerViewSelectionView()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValueChanged(string selectedValue)
        {
            // Setting SelectedItem raises a property change when the value differs, which returns
            // through OnElementPropertyChanged to Select.
            this.Element.SelectedItem = selectedValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Only SelectedItem changes move the native picker; other properties are left to the
            // base renderer.
            if (e.PropertyName == CKPicker.SelectedItemProperty.PropertyName)

                this.Select(this.Control, this.Element.SelectedItem);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Select(UIPickerView pickerView, string selectedItem)
        {
            // The cast relies on OnElementChanged having installed a CKPickerViewModel as the
            // picker's model.
            var items = ((CKPickerViewModel)pickerView.Model).CKPickerViewItems;
            for (int i = 0; i < items.Length; i++)
            {
                // Plain string equality decides the match, and the first match wins. When no entry
                // matches, the picker keeps its current row.
                if (items[i] == selectedItem)
                {
                    // Scrolls component 0 to row i, animated over 0.2 seconds.
                    UIView.Animate(0.200, () => { pickerView.Select(i, 0, true); });
                    break;
                }
            }
        }
    }
}
