/*
 * Shows a CKSpinner as a native single-column UIPickerView whose rows are the element's ItemSource
 * items as ToString text. SpinnerViewModel supplies the row count and titles, and preselects the
 * row matching SelectedValue. On each user pick it calls back into the renderer, which writes the
 * chosen object to the element's SelectedValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelviLix.Mobile.iOS.SDK;
using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
	public class CKSpinnerRenderer : ViewRenderer
	{
		SpinnerViewModel spinnerViewModel;

		protected override void OnElementChanged(ElementChangedEventArgs<View> e)
		{
			base.OnElementChanged(e);

			// Drops the view model when the renderer is detached from its element.
			if (e.OldElement != null && e.NewElement == null)
			{
				spinnerViewModel = null;
			}

			if (e.NewElement != null && e.NewElement is CKSpinner ckSpinner)
			{
				var pickerView = new UIPickerView();

				spinnerViewModel = new SpinnerViewModel(ckSpinner.ItemSource, ckSpinner.SelectedValue, ckSpinner.MinimumValue, ckSpinner.MaximumValue, OnValueChanged);

				pickerView.Model = spinnerViewModel;

				// Preselection must follow assigning the model, since the row index comes from it;
				// a value not found in ItemSource selects row 0.
				pickerView.Select(spinnerViewModel.GetSelectedRow(), 0, false);

				// Sets the picker's row text colour through key-value coding.
				pickerView.SetValueForKeyPath(Colors.TextGray1.ToUIColor(), new NSString("TextColor"));

				SetNativeControl(pickerView);
			}
		}

		void OnValueChanged(object value)
        {
			// The callback can run after the element has changed, so the value is only written
			// while the element is still a CKSpinner.
			if (Element != null && Element is CKSpinner ckSpinner)
            {
				ckSpinner.SelectedValue = value;
            }
        }
    }

	public class SpinnerViewModel : UIPickerViewModel
	{
		public IEnumerable<object> ItemSource;
		public int MinimumValue;
		public int MaximumValue;
		public object SelectedValue;
		public OnValueChangedDelegate OnValueChanged;

		public delegate void OnValueChangedDelegate(object value);

		public SpinnerViewModel(IEnumerable<object> itemSource, object selectedValue, int minimumValue, int maximumValue, OnValueChangedDelegate OnValueChanged)
		{
			ItemSource = itemSource;
			SelectedValue = selectedValue;
			MinimumValue = minimumValue;
			MaximumValue = maximumValue;
			this.OnValueChanged = OnValueChanged;
		}

		/// <summary>
		/// Only component 0 exists, and any other index throws. ItemSource is enumerated and copied
		/// on every call, and the row is used as a list index.
		/// </summary>
		public override string GetTitle(UIPickerView pickerView, nint row, nint component)
		{
			if (component == 0)
			{
				return ItemSource.Select(e => e.ToString()).ToList()[(int)row];
			}
			else
			{
				throw new InvalidProgramException("Invalid component number.");
			}
		}
		
		public override void Selected(UIPickerView pickerView, nint row, nint component)
		{
			if (component == 0)
			{
				// Stores the item object itself, not its title, so SelectedValue keeps the item's
				// original type.
				SelectedValue = ItemSource.ToList()[(int)row];
				OnValueChanged?.Invoke(SelectedValue);
			}
			else
			{
				throw new InvalidProgramException("Invalid component number.");
			}
		}

		public override nint GetComponentCount(UIPickerView pickerView)
		{
			return 1;
		}

		public override nint GetRowsInComponent(UIPickerView pickerView, nint component)
		{
			return ItemSource.Count();
		}

		public nint GetSelectedRow()
        {
			var index = ItemSource.ToList().IndexOf(SelectedValue);
			if (index < 0)
            {
				index = 0;
            }

			return (nint)index;
        }
	}
}
