/*
 * Binds a CKGregorianAndHebrewDatePicker to a UITextField whose input view is the picker of a
 * GregorianAndHebrewDatePickerViewModel, with a toolbar that holds only a Done button. The static
 * Map methods push SelectedDate, CalendarType, MinDate and IsEnabled from the control into the
 * view model or the field. DateChagned carries picker changes back to SelectedDate and to the
 * control's date event. The view model is built in ConnectHandler, so the mappers that use it
 * return early before then.
 */
using System;
using CoreGraphics;
using Foundation;
using UIKit;
using Microsoft.Maui.Handlers;
using BelviLix.Mobile.DatePicker;

namespace BelviLix.Mobile.iOS.SDK
{
	public class CKGregorianAndHebrewDatePickerHandler : ViewHandler<CKGregorianAndHebrewDatePicker, UITextField>
	{
		private static void MapSelectedDate(CKGregorianAndHebrewDatePickerHandler handler, CKGregorianAndHebrewDatePicker picker)
		{
			if (handler.pickerViewModel == null) return;
			handler.pickerViewModel.Value(picker.SelectedDate);
			handler.RefreshPicker(picker);
		}

		private static void MapCalendarType(CKGregorianAndHebrewDatePickerHandler handler, CKGregorianAndHebrewDatePicker picker)
		{
			if (handler.pickerViewModel == null) return;
			handler.pickerViewModel.CalendarType = picker.CalendarType;
			// A calendar type change rebuilds the toolbar and assigns it again as
			// InputAccessoryView.
			handler.SetupPicker();
		}

		private static void MapMinDate(CKGregorianAndHebrewDatePickerHandler handler, CKGregorianAndHebrewDatePicker picker)
		{
			// A null MinDate leaves the previous minimum in the view model unchanged.
			if (handler.pickerViewModel == null || picker.MinDate == null) return;
			handler.pickerViewModel.MinDate = (DateTime)picker.MinDate;
			handler.RefreshPicker(picker);
		}

		private static void MapIsEnabled(CKGregorianAndHebrewDatePickerHandler handler, CKGregorianAndHebrewDatePicker picker)
		{
			// A disabled field gets dimmed text as well as Enabled set to false; this mapper uses
			// only PlatformView, not the view model.
			if (!picker.IsEnabled)
				handler.PlatformView.TextColor = new UIColor(red: 205.0f / 255.0f, green: 209.0f / 255.0f, blue: 213.0f / 255.0f, alpha: 1);
			else
				handler.PlatformView.TextColor = UIColor.DarkTextColor;
			handler.PlatformView.Enabled = picker.IsEnabled;
		}

		private void RefreshPicker(CKGregorianAndHebrewDatePicker picker)
		{
			if (PlatformView == null) return;
			// The text always comes from the view model's Date in ShortDateFormat, not from the
			// mapped value.
			PlatformView.Text = pickerViewModel.Date.ToString(GregorianAndHebrewDatePickerViewModel.ShortDateFormat);
		}

		protected override void ConnectHandler(UITextField platformView)
		{
			base.ConnectHandler(platformView);

			platformView.Started += OnStarted;
			platformView.Ended += OnEnded;
			// The view model must exist before SetupPicker and InputView read it; DateChagned
			// receives its picker changes.
			pickerViewModel = new GregorianAndHebrewDatePickerViewModel(DateChagned);

			SetupPicker();

			platformView.InputView = pickerViewModel.PickerView;

			if (VirtualView != null)
			{
				VirtualView.Update();
			}
		}

		protected override void DisconnectHandler(UITextField platformView)
		{
			base.DisconnectHandler(platformView);

			// Detaching these handlers stops a disconnected field from recoloring itself.
			platformView.Started -= OnStarted;
			platformView.Ended -= OnEnded;
		}

		private void OnStarted(object sender, EventArgs e)
		{
			PlatformView.BackgroundColor = new UIColor(red: 205.0f / 255.0f, green: 209.0f / 255.0f, blue: 213.0f / 255.0f, alpha: 1);
		}

		private void OnEnded(object sender, EventArgs e)
		{
			// Replaces the editing tint set in OnStarted with a separate resting color.
			if (PlatformView != null)
				PlatformView.BackgroundColor = new UIColor(red: 243.0f / 255.0f, green: 244.0f / 255.0f, blue: 246.0f / 255.0f, alpha: 1);
		}

		/// <summary>
		/// Set only in ConnectHandler; the map methods treat null as not yet connected.
		/// </summary>
		internal GregorianAndHebrewDatePickerViewModel pickerViewModel { get; private set; }

		private void SetupPicker()
		{
			var toolbar = new UIToolbar(new CGRect(0.0f, 0.0f, (float)UIScreen.MainScreen.Bounds.Size.Width, 44.0f)) { BarStyle = UIBarStyle.BlackTranslucent };

			var doneButton = new UIBarButtonItem(UIBarButtonSystemItem.Done, (s, e) =>
			{
				PlatformView.Text = pickerViewModel!.FormattedDate;
				// WillChangeValue and DidChangeValue wrap the Value call, so key-value observers
				// of "Date" on the view model are told when a date is committed.
				pickerViewModel.WillChangeValue("Date");
				// Value receives the date as ShortDateFormat text, the view model's Value2 and the
				// DateTime itself.
				pickerViewModel.Value(pickerViewModel.Date.ToString(GregorianAndHebrewDatePickerViewModel.ShortDateFormat), pickerViewModel.Value2, pickerViewModel.Date);
				pickerViewModel.DidChangeValue("Date");
				// Ending editing closes the picker and raises Ended, which restores the resting
				// background.
				PlatformView.EndEditing(true);
			});
			var flexibleButton = new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace, null);
			toolbar.TintColor = UIColor.Gray;
			toolbar.BarStyle = UIBarStyle.Default;

			toolbar.SetItems(new[] { flexibleButton, doneButton }, true);
			PlatformView.InputAccessoryView = toolbar;
		}

		private void DateChagned(DateTime dateTime)
		{
			// A date equal to the current SelectedDate changes nothing and raises no event; only a
			// real change updates the control, the field text and the date event.
			if (VirtualView != null && VirtualView.SelectedDate != dateTime)
			{
				VirtualView.SelectedDate = dateTime;
				PlatformView.Text = pickerViewModel!.FormattedDate;
				if (VirtualView != null) VirtualView.TriggerDateChagned(pickerViewModel.Date);
			}
		}
	}
}
