/*
 * Binds a CKExpDatePicker to a native UITextField whose keyboard is replaced by the picker view of
 * a CKExpDatePickerViewModel, with a Cancel and Done toolbar above it. Control changes come in
 * through Mapper: MinDate, MaxDate and SelectedDate are copied into the view model and the field
 * text is redrawn. Picker changes go back through the DateChagned callback, which updates
 * SelectedDate and raises the control's date event. The view model is built in ConnectHandler, so
 * mapper calls that arrive before it exists return without effect.
 */
using System;
using CoreGraphics;
using UIKit;
using Foundation;
using Microsoft.Maui.Handlers;
using Microsoft.Maui;

namespace BelviLix.Mobile.iOS.SDK
{
	public delegate void CKExpDatePickerDateChanged(DateTime dateTime);
	public delegate void CKPickerSelectedChanged(string selectedValue);
	public class CKExpDatePickerHandler : ViewHandler<CKExpDatePicker, UIKit.UITextField>
	{
		internal CKExpDatePickerViewModel pickerViewModel { get; private set; }

		/// <summary>
		/// Built on ViewMapper so the base view properties stay mapped; each entry names a control
		/// property and the static method run when it changes.
		/// </summary>
		public static IPropertyMapper<CKExpDatePicker, CKExpDatePickerHandler> Mapper = new PropertyMapper<CKExpDatePicker, CKExpDatePickerHandler>(ViewMapper)
		{
			[nameof(CKExpDatePicker.MinDate)] = MapMinDate,
			[nameof(CKExpDatePicker.MaxDate)] = MapMaxDate,
			[nameof(CKExpDatePicker.SelectedDate)] = MapSelectedDate,
		};

		public CKExpDatePickerHandler() : base(Mapper)
		{
		}

		protected override UITextField CreatePlatformView() => new UITextField();

		private static void MapMinDate(CKExpDatePickerHandler handler, CKExpDatePicker picker)
		{
			// pickerViewModel stays null until ConnectHandler, so a mapping that comes earlier is
			// dropped.
			if (handler.pickerViewModel == null) return;

			handler.pickerViewModel.MinDate = (DateTime)picker.MinDate;
			handler.RefreshPicker(picker);
		}

		private static void MapMaxDate(CKExpDatePickerHandler handler, CKExpDatePicker picker)
		{
			if (handler.pickerViewModel == null) return;

			handler.pickerViewModel.MaxDate = (DateTime)picker.MaxDate;
			handler.RefreshPicker(picker);
		}

		private static void MapSelectedDate(CKExpDatePickerHandler handler, CKExpDatePicker picker)
		{
			if (handler.pickerViewModel == null) return;

			handler.pickerViewModel.SetDate((DateTime)picker.SelectedDate);
			handler.RefreshPicker(picker);
		}

		private void RefreshPicker(CKExpDatePicker picker)
		{
			if (PlatformView == null) return;

			// The text is rebuilt from the view model's Date in ShortDateFormat rather than from
			// the mapped value, and the control is then given the new text.
			PlatformView.Text = pickerViewModel.Date.ToString(CKExpDatePickerViewModel.ShortDateFormat);
			picker.TriggerUpdateFormat(PlatformView.Text);
		}

		protected override void ConnectHandler(UITextField platformView)
		{
			base.ConnectHandler(platformView);
			platformView.Started += OnStarted;
			platformView.Ended += OnEnded;
			// The view model must exist before SetupPicker and InputView read it; DateChagned is
			// its callback for picker changes.
			pickerViewModel = new CKExpDatePickerViewModel(DateChagned);
			SetupPicker();
			// Setting InputView makes the picker appear in place of the keyboard when the field
			// gains focus.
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
		private void OnStarted(object sender, EventArgs eventArgs)
		{
			// Tints the field while it is being edited; OnEnded resets it to white.
			PlatformView.BackgroundColor = new UIColor(red: 205.0f / 255.0f, green: 209.0f / 255.0f, blue: 213.0f / 255.0f, alpha: 1);
		}
		private void OnEnded(object sender, EventArgs eventArgs)
		{
			PlatformView.BackgroundColor = UIColor.White;
		}
		private void SetupPicker()
		{
			var toolbar = new UIToolbar(new CGRect(0.0f, 0.0f, (float)UIScreen.MainScreen.Bounds.Size.Width, 44.0f)) { BarStyle = UIBarStyle.BlackTranslucent };

			var doneButton = new UIBarButtonItem(UIBarButtonSystemItem.Done, DoneButton_Clicked);
			// Cancel only resigns first responder, so the field keeps its previous text.
			var cancelButton = new UIBarButtonItem(UIBarButtonSystemItem.Cancel, (s, e) => { PlatformView.ResignFirstResponder(); });
			var flexibleButton = new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace, null);
			toolbar.BarStyle = UIBarStyle.Default;
			toolbar.SetItems(new[] { cancelButton, flexibleButton, doneButton }, true);
			PlatformView.InputAccessoryView = toolbar;
		}
		private void DoneButton_Clicked(object sender, EventArgs e)
		{
			// Done copies the view model's formatted date into the field, then ends editing, which
			// raises Ended.
			PlatformView.Text = pickerViewModel.FormattedDate;
			if (PlatformView != null)
				PlatformView.EndEditing(true);
		}
		private void DateChagned(DateTime dateTime)
		{
			// A date equal to the current SelectedDate changes nothing and raises no event, so
			// scrolling back to the date already selected is ignored.
			if (VirtualView != null && VirtualView.SelectedDate != dateTime)
			{
				VirtualView.SelectedDate = dateTime;
				PlatformView.Text = pickerViewModel.FormattedDate;
				if (VirtualView != null) VirtualView.TriggerDateChagned(pickerViewModel.Date);
			}
		}
	}
}
