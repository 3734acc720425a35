/*
 * Binds a CKPicker to a native UIPickerView whose Model is a PickerViewModel holding the string
 * items. Changing ItemsSource replaces that model, and the selected row is found with IndexOf on
 * the current list. Each new model gets a ValueChanged callback that writes the chosen string back
 * to the virtual view's SelectedItem. IgnoreBindingContextChanged is raised around that write.
 * Selection and color mappings re-mark the selected index on the model and reload component 0 so
 * the rows redraw.
 */
using Microsoft.Maui;
using Microsoft.Maui.Handlers;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKPickerHandler : ViewHandler<CKPicker, UIPickerView>
    {
        public static IPropertyMapper<CKPicker, CKPickerHandler> Mapper = new PropertyMapper<CKPicker, CKPickerHandler>(ViewMapper)
        {
            [nameof(CKPicker.ItemsSource)] = MapItemsSource,
            [nameof(CKPicker.SelectedItem)] = MapSelectedItem,
            [nameof(CKPicker.SelectedItemTextColor)] = MapSelectedItemTextColor,
            [nameof(CKPicker.UnselectedItemTextColor)] = MapUnselectedItemTextColor,
        };

        public CKPickerHandler() : base(Mapper)
        {
        }

        protected override UIPickerView CreatePlatformView()
        {
            // Starts with an empty model so Model is never null. SetItemsSource returns early on a
            // null model, so the first items mapping depends on this.
            return new UIPickerView { Model = new PickerViewModel(new List<string>()) };
        }

        protected static void MapSelectedItem(CKPickerHandler handler, CKPicker picker)
        {
            if (handler.PlatformView.Model is not PickerViewModel model)
                return;

            // Reattached on every SelectedItem mapping so the current model reports user choices
            // back to the virtual view.
            model.ValueChanged = (_, value) => handler.ValueChanged(value);
            handler.Select(handler.PlatformView, picker.SelectedItem);
        }

        public static void MapItemsSource(CKPickerHandler handler, CKPicker timePicker)
        {
            handler.SetItemsSource(handler.PlatformView, timePicker.ItemsSource, timePicker.SelectedItem);
        }

        /// <summary>
        /// Walks two levels of the picker's subviews and clears corner rounding on the second
        /// level, skipping null entries.
        /// </summary>
        void CleanPickerViewSelectionView()
        {
            foreach (var v in PlatformView.Subviews)
            {
                if (v == null)
                {
                    continue;
                }

                var successorSubViews = v.Subviews;

                if (successorSubViews == null)
                {
                    continue;
                }

                foreach (var vv in successorSubViews)
                {
                    if (vv != null)
                    {
                        vv.Layer.CornerRadius = 0;
                        vv.Layer.MaskedCorners = 0;
                    }
                }
            }
        }

        public static void MapSelectedItemTextColor(CKPickerHandler handler, CKPicker timePicker)
        {
            // A null selection leaves the model's marked item unchanged.
            if (timePicker.SelectedItem == null)
                return;

            handler.SetSelectedValue(handler.PlatformView, timePicker.SelectedItem);
        }

        public static void MapUnselectedItemTextColor(CKPickerHandler handler, CKPicker timePicker)
        {
            handler.Select(handler.PlatformView, timePicker.SelectedItem);
            // Select marks the item on the current model, then SetItemsSource replaces the model
            // with a fresh one built from the same list.
            handler.SetItemsSource(handler.PlatformView, timePicker.ItemsSource, timePicker.SelectedItem);
        }

        void ValueChanged(string selectedValue)
        {
            if (VirtualView != null)
            {
                // The flag is raised only for the duration of the SelectedItem write and cleared
                // right after.
                VirtualView.IgnoreBindingContextChanged = true;
            }

            VirtualView.SelectedItem = selectedValue;

            if (VirtualView != null)
            {
                VirtualView.IgnoreBindingContextChanged = false;
            }
        }

        void SetItemsSource(UIPickerView picker, IList<string> itemsSource, string selectedItem)
        {
            if (picker.Model == null)
            {
                return;
            }
            // The index is taken before the model is replaced. For items ["A","B","C"] and
            // selection "B" it is 1, so row 1 is selected without animation.
            var selectedIndex = itemsSource.IndexOf(selectedItem);
            picker.Model = new PickerViewModel(itemsSource);
            picker.Select(selectedIndex, 0, false);
            ((PickerViewModel)picker.Model).ValueChanged = (_, value) => ValueChanged(value);
        }

        void SetSelectedValue(UIPickerView picker, string value)
        {
            // Needs a non-null value and a PickerViewModel with items; otherwise nothing changes.
            if (value is not null && picker.Model is PickerViewModel model && model.PickerItems is not null)
            {
                var selectedIndex = model.PickerItems.IndexOf(value);
                model.SetSelectedItem(selectedIndex);
                picker.ReloadComponent(0);
            }
        }

        void Select(UIPickerView pickerView, string selectedItem)
        {
            if (this.VirtualView == null)
            {
                return;
            }

            // An empty or missing items list on the virtual view leaves the model untouched.
            if (pickerView.Model is not PickerViewModel model || VirtualView.ItemsSource == null || VirtualView.ItemsSource.Count == 0)
                return;

            // The index comes from the virtual view's list, not the model's PickerItems.
            var selectedIndex = this.VirtualView.ItemsSource.IndexOf(selectedItem);
            model.SetSelectedItem(selectedIndex);
            pickerView.ReloadComponent(0);
        }
    }
}
