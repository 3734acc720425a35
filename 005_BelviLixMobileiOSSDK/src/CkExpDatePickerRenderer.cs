/*
 * Replaces the wheel of a CKExpDatePicker with a two-column month and year picker and reports each
 * choice to the element's DateChanged as a one-based month and a year. The renderer builds a
 * CustomPickerViewModel from the element's MinDate, or the date picker's own minimum, and from the
 * picker's maximum. It installs that model's picker as the text field's input view and applies
 * PreselectDate at creation and whenever that property changes. While the first year is selected,
 * the model shows only the months from the minimum date onward, and for later years it shows all
 * twelve, translating rows back to calendar months.
 */
using System;
using System.ComponentModel;
using System.Linq;
using BelviLix.Mobile.iOS.SDK.Renderers;
using Foundation;
using UIKit;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKExpDatePickerRenderer : DatePickerRenderer
    {
        CustomPickerViewModel PickerViewModel;

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);
            // When the element is detached, the model's subscriber is dropped, so the model stops
            // calling back into this renderer.
            if (e.OldElement != null && e.NewElement == null)
            {
                PickerViewModel.Cleanup();
                PickerViewModel = null;
            }

            if (e.NewElement is CKExpDatePicker ckDatePicker)
            {
                Control.Layer.BorderWidth = 0;
                Control.BorderStyle = 0;


                // Only a UIDatePicker input view is replaced; its frame sizes the new picker and
                // its limits bound the model.
                if (Control.InputView is UIDatePicker picker)
                {
                    var pickerView = new UIPickerView(picker.Frame);

                    // Any earlier model loses its subscriber before the new one takes over.
                    if (PickerViewModel != null) PickerViewModel.Cleanup();
                    PickerViewModel = new CustomPickerViewModel(ckDatePicker.MinDate?.ToNSDate() ?? picker.MinimumDate, picker.MaximumDate, CkDatePicker_MonthYearChanged);
                    pickerView.Model = PickerViewModel;
                    if (UIDevice.CurrentDevice.CheckSystemVersion(14, 0))
                    {
                        pickerView.SizeToFit();
                    }
                    Control.InputView = pickerView;

                    // Preselection at creation needs a MinDate and a PreselectDate later than it;
                    // later changes go through OnElementPropertyChanged without that check.
                    if (ckDatePicker.MinDate != null && ckDatePicker.PreselectDate > ckDatePicker.MinDate)
                    {
                        PreselectDate(ckDatePicker, pickerView);
                    }
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName.Equals(CKExpDatePicker.PreselectDateProperty.PropertyName))
            {
                if (Element is CKExpDatePicker ckDatePicker && Control != null && Control.InputView is UIPickerView pickerView)
                {
                    PreselectDate(ckDatePicker, pickerView);
                }
            }
        }

        /// <summary>
        /// The year goes first because selecting a year swaps the month list, and PreselectMonth
        /// turns the month into a row using whichever list is then in use.
        /// </summary>
        private void PreselectDate(CKExpDatePicker ckDatePicker, UIPickerView pickerView)
        {
            PickerViewModel.PreselectYear(pickerView, ckDatePicker.PreselectDate);
            PickerViewModel.PreselectMonth(pickerView, ckDatePicker.PreselectDate);
        }

        private void CkDatePicker_MonthYearChanged(int month, int year)
        {
            if (Element != null && Element is CKExpDatePicker ckDatePicker)
            {
                ckDatePicker.DateChanged?.Invoke(month, year);
            }
        }
    }

    /// <summary>
    /// Picker model with column 0 for months and column 1 for years, built from a minimum and a
    /// maximum date and a callback that receives each selection.
    /// </summary>
    public class CustomPickerViewModel : UIPickerViewModel
    {
        public enum Component
        {
            Month = 0,
            Year
        }


        CKExpDatePickerMonthYearChanged Subscriber;

        const int ComponentCount = 2;

        /// <summary>
        /// Months holds all twelve titles. MonthsForMinYear is its tail starting at the minimum
        /// month, MonthsForMinYearSkip counts the titles dropped, and MonthsToUse is whichever list
        /// the month column shows.
        /// </summary>
        string[] Months;
        string[] MonthsForMinYear;
        int MonthsForMinYearSkip;
        private string[] MonthsToUse { get; set; }
        string[] Years;
        int MinYear;
        int MaxYear;

        public CustomPickerViewModel(NSDate minDate, NSDate maxDate, CKExpDatePickerMonthYearChanged subscriber, bool currentMonthIsValid = true)
        {
            Subscriber = subscriber;

            NSCalendar.CurrentCalendar.GetComponentsFromDate(out nint Era, out nint Year, out nint MinDateMonth, out nint Day, minDate);
            NSCalendar.CurrentCalendar.GetComponentsFromDate(out Era, out nint maxDateYear, out nint Month, out Day, maxDate);

            Months = new string[] { "01 January", "02 February", "03 March", "04 April", "05 May", "06 June", "07 July", "08 August", "09 September", "10 October", "11 November", "12 December" };

            // With a minimum date in April and currentMonthIsValid true, 3 titles are skipped and
            // the first year lists 04 April to 12 December, 9 rows; with it false, 4 are skipped
            // and the list starts at May.
            MonthsForMinYearSkip = (int)MinDateMonth - (currentMonthIsValid ? 1 : 0);
            MonthsForMinYear = Months.Skip(MonthsForMinYearSkip).Take(12 - MonthsForMinYearSkip).ToArray();

            MonthsToUse = MonthsForMinYear;

            MinYear = (int)Year;
            MaxYear = (int)maxDateYear;
            // The count is the year difference plus one, so the maximum year itself is included: a
            // minimum of 2024 and maximum of 2030 list 2024 to 2030.
            Years = Enumerable.Range((int)Year, (int)(maxDateYear - Year) + 1).Select(i => i.ToString()).ToArray();
        }

        public void Cleanup()
        {
            Subscriber = null;
        }

        public override string GetTitle(UIPickerView pickerView, nint row, nint component)
        {
            if (component == (nint)(int)Component.Month)
            {
                return MonthsToUse[row];
            }
            else if (component == (nint)(int)Component.Year)
            {
                return Years[row];
            }
            else
                throw new InvalidProgramException("Invalid component number.");
        }

        public override void Selected(UIPickerView pickerView, nint row, nint component)
        {
            if (component == (nint)(int)Component.Year)
            {
                // Row 0 is MinYear, the only year whose months are restricted; the reload makes
                // the month column show the new list.
                if (row == 0)
                {
                    MonthsToUse = MonthsForMinYear;
                }
                else
                    MonthsToUse = Months;

                pickerView.ReloadAllComponents();
            }

            int month;

            // Rows map back to months by adding the skipped count, so with 3 skipped, row 0 of the
            // restricted list gives 0 + 3 + 1 = month 4.
            if (MonthsToUse == MonthsForMinYear)
            {
                var selectedRowInComponent = pickerView.SelectedRowInComponent((nint)(int)Component.Month);
                month = (int)(selectedRowInComponent + MonthsForMinYearSkip);
                month++;
            }
            else
            {
                month = (int)pickerView.SelectedRowInComponent((nint)(int)Component.Month) + 1;
            }
            // The year is parsed from the selected title's text, so the callback gets the same
            // value the column shows.
            var year = int.Parse(Years[pickerView.SelectedRowInComponent((nint)(int)Component.Year)]);
            Subscriber(month, year);
        }

        public override nint GetComponentCount(UIPickerView pickerView)
        {
            return ComponentCount;
        }

        public override nint GetRowsInComponent(UIPickerView pickerView, nint component)
        {
            if (component == (nint)(int)Component.Month)
            {
                return MonthsToUse.Length;
            }
            else if (component == (nint)(int)Component.Year)
            {
                return Years.Length;
            }
            else
                throw new InvalidProgramException("unsupported number of components");
        }

        public void PreselectMonth(UIPickerView picker, DateTime? preselectDate)
        {
            if (picker == null || !preselectDate.HasValue || MonthsToUse == null) return;

            var index = 0;

            if (MonthsToUse == MonthsForMinYear)
            {
                // With 3 months skipped, a June date gives 6 - 3 - 1 = 2, the row of 06 June;
                // months before the first listed one give a negative index, which is clamped to
                // row 0 below.
                index = preselectDate.Value.Month - MonthsForMinYearSkip - 1;
            }
            else
            {
                index = preselectDate.Value.Month - 1;
            }

            index = Math.Max(0, index);
            picker.Select(index, (nint)(int)Component.Month, false);
            // Select on the picker view does not raise the model's Selected, so it is called
            // directly to update the month list and notify the subscriber.
            Selected(picker, index, (nint)(int)Component.Month);
        }

        public void PreselectYear(UIPickerView picker, DateTime? preselectDate)
        {
            if (picker == null || !preselectDate.HasValue || Years == null) return;

            var index = 0;
            var year = preselectDate.Value.Year;
            // A year outside MinYear to MaxYear selects the first year.
            if (year >= MinYear && year <= MaxYear)
            {
                index = year - MinYear;
            }

            // As with the month, Selected is called after Select so the year's month list takes
            // effect and the subscriber hears the choice.
            picker.Select(index, (nint)(int)Component.Year, false);
            Selected(picker, index, (nint)(int)Component.Year);
        }
    }
}
