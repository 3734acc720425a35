/*
 * Shows a date picker for the Gregorian or Hebrew calendar in place of the keyboard. The native
 * control is a read-only text view with transparent text, whose input view is a three-wheel
 * UIPickerView with a Done toolbar. The renderer copies CalendarType, MinDate and SelectedDate
 * from the element into a GregorianAndHebrewDatePickerViewModel, and RefreshPicker rebuilds the
 * model's lists, reloads the wheels and reselects the date. When the user turns a wheel, the
 * model's Selected method calls back into DateChagned, which writes Element.SelectedDate. The
 * property handler skips that write when it matches the model. Hebrew columns run year, month,
 * day, and Gregorian columns run month, day, year.
 */
using BelviLix.Domain.Models;
using Foundation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKGregorianAndHebrewDatePickerRenderer : ViewRenderer<CKGregorianAndHebrewDatePicker, UITextView>
    {
        /// <summary>
        /// The native control only hosts the picker input view and the toolbar, so the text it
        /// holds is made transparent.
        /// </summary>
        UITextView dateLabel;

        /// <summary>
        /// Replaced on every SetupPicker call and cleared when the element is detached, so at most
        /// one model keeps a live callback.
        /// </summary>
        GregorianAndHebrewDatePickerViewModel pickerViewModel;

        protected override void OnElementChanged(ElementChangedEventArgs<CKGregorianAndHebrewDatePicker> e)
        {
            base.OnElementChanged(e);

            // On detach, Cleanup drops the model's callback, so later wheel events no longer write
            // to the old element.
            if (e.OldElement != null && e.NewElement == null)
            {
                pickerViewModel.Cleanup();
                pickerViewModel = null;
            }
            if (e.NewElement != null)
            {
                dateLabel = new UITextView();
                dateLabel.Editable = false;
                dateLabel.TextColor = Color.Transparent.ToUIColor();

                // SetupPicker reads Element, so it must run after base.OnElementChanged has set
                // the new element.
                SetupPicker();

                SetNativeControl(dateLabel);

                // Paired with the unsubscribe in Dispose, so element changes stop reaching this
                // renderer once it is disposed.
                Element.PropertyChanged += Element_PropertyChanged;
            }
        }

        void SetupPicker()
        {
            var pickerView = new UIPickerView();

            // An earlier model has its callback cleared before it is replaced, so only the new
            // model reports dates.
            if (pickerViewModel != null)
            {
                pickerViewModel.Cleanup();
                pickerViewModel = null;
            }

            pickerViewModel = new GregorianAndHebrewDatePickerViewModel(DateChagned);
            pickerView.ShowSelectionIndicator = true;
            pickerView.Model = pickerViewModel;

            // These setters only store values, and the lists are rebuilt for them in RefreshPicker
            // just below.
            pickerViewModel.CalendarType = Element.CalendarType;
            pickerViewModel.MinDate = Element.MinDate;
            pickerViewModel.SelectedDate = Element.SelectedDate;

            RefreshPicker(pickerView);

            UIToolbar toolBar = new UIToolbar
            {
                BarStyle = UIBarStyle.Default,
                Translucent = true
            };

            // On iOS 14 and later, the picker and toolbar are sized to their content before they
            // are attached.
            if (UIDevice.CurrentDevice.CheckSystemVersion(14, 0))
            {
                pickerView.SizeToFit();
                toolBar.SizeToFit();
            }

            // Resigning first responder dismisses the picker and its toolbar.
            var doneButton = new UIBarButtonItem("Done", UIBarButtonItemStyle.Done, (s, e) => dateLabel.ResignFirstResponder());

            toolBar.SetItems(new[]
            {
                new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace),
                doneButton
            }, animated: true);

            // The picker takes the keyboard's place, and the toolbar sits above it.
            dateLabel.InputView = pickerView;
            dateLabel.InputAccessoryView = toolBar;
        }

        protected override void Dispose(bool disposing)
        {
            Element.PropertyChanged -= Element_PropertyChanged;
            if (dateLabel != null)
            {
                dateLabel.Dispose();
                dateLabel = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called by the model after a wheel change. Setting SelectedDate raises PropertyChanged,
        /// which Element_PropertyChanged receives.
        /// </summary>
        void DateChagned(DateTime dateTime)
        {
            Element.SelectedDate = dateTime;
        }

        void Element_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Nothing is done until the native control exists with the picker as its input view.
            if (Control != null && Control.InputView is UIPickerView pickerView)
            {
                switch (e.PropertyName)
                {
                    //We get Selected Date relative from the user selection , we do not want to set it every time this changes , so we check to see if it is different than what was set
                    case "SelectedDate":
                        // A date set from outside the picker differs from the model, so the lists
                        // are rebuilt around it and the wheels reselected.
                        if (pickerViewModel.SelectedDate != Element.SelectedDate)
                        {
                            pickerViewModel.SelectedDate = Element.SelectedDate;
                            RefreshPicker(pickerView);
                        }

                        break;
                    case "MinDate":
                        // A new MinDate can shorten the first year, month or day lists, so all
                        // lists are rebuilt.
                        pickerViewModel.MinDate = Element.MinDate;
                        RefreshPicker(pickerView);
                        break;
                    case "CalendarType":
                        // Changing the calendar changes the column order, the keys and the labels,
                        // so everything is recalculated.
                        pickerViewModel.CalendarType = Element.CalendarType;
                        RefreshPicker(pickerView);
                        break;
                }
            }
        }

        void RefreshPicker(UIPickerView pickerView)
        {
            //selection indicator and different widths need control options to be recalculated , and then reloaded on the pickview
            //selected index also need to be set
            pickerViewModel.CalculateComponents();
            // Reloading makes the picker ask the model again for row counts and titles.
            pickerView.ReloadAllComponents();

            // Selects Element.SelectedDate. During setup and after the SelectedDate case, this
            // equals the model's date.
            pickerViewModel.SelectDateTime(pickerView, Element.SelectedDate);
        }
    }

    /// <summary>
    /// Picker model with three columns whose rows come from the years, months and days
    /// dictionaries. Each key is a calendar number and each value is its display text. A row index
    /// is a position in the dictionary's enumeration, read through ElementAt or Keys.ToList.
    /// </summary>
    public class GregorianAndHebrewDatePickerViewModel : UIPickerViewModel
    {
        /// <summary>
        /// Receives each date the user picks. It is null after Cleanup and is always invoked with
        /// ?.
        /// </summary>
        GregorianAndHebrewDateChanged dateChanged;

        Dictionary<int, string> years = new Dictionary<int, string>();
        Dictionary<int, string> months = new Dictionary<int, string>();
        Dictionary<int, string> days = new Dictionary<int, string>();

        /// <summary>
        /// Set to 3 in the constructor and never changed; SelectDateTime compares it with the
        /// picker's component count.
        /// </summary>
        int numberOfComponents;

        public GregorianAndHebrewDatePickerViewModel(GregorianAndHebrewDateChanged dateChanged)
        {
            numberOfComponents = 3;
            // Field initializers have already run, so the culture and calendar exist here. A
            // culture made with the constructor is writable, and giving it the Hebrew calendar
            // makes ToString with this culture format dates in that calendar.
            hebrewCultureInfo.NumberFormat.DigitSubstitution = DigitShapes.NativeNational;
            hebrewCultureInfo.DateTimeFormat.Calendar = hebrewCalendar;
            this.dateChanged = dateChanged;

            // The range comes from DateExtension. SelectedDate starts at MinDate, so the first
            // lists begin at the earliest allowed day.
            MaxDate = DateExtension.MaxDate;
            MinDate = DateExtension.MinDate;
            SelectedDate = MinDate;
            CalculateComponents();
        }

        public DateTime SelectedDate { get; set; }
        public DateTime MinDate { get; set; }
        /// <summary>
        /// Private and set only in the constructor, so the last year in the list is fixed for the
        /// model's lifetime.
        /// </summary>
        DateTime MaxDate { get; set; }

        GregorianCalendar gregorianCalendar = new GregorianCalendar();
        HebrewCalendar hebrewCalendar = new HebrewCalendar();
        CultureInfo hebrewCultureInfo = new CultureInfo("he-IL");

        CalendarType _calendarType;
        public CalendarType CalendarType
        {
            get => _calendarType;
            set
            {
                // Only stores the value; the lists change only when CalculateComponents runs next.
                _calendarType = value;
            }
        }

        /// <summary>
        /// Each list is built from SelectedDate and MinDate (years also from MaxDate), not from the
        /// other lists.
        /// </summary>
        public void CalculateComponents()
        {
            CalculateYears();
            CalculateMonths();
            CalculateDays();
        }

        void CalculateYears()
        {
            years.Clear();
            if (IsHebrewCalendar())
            {
                // Keys are Hebrew year numbers. For example, a MinDate of 1 January 2024 gives
                // Hebrew year 5784 as the first key.
                for (int year = hebrewCalendar.GetYear(MinDate); year <= hebrewCalendar.GetYear(MaxDate); year++)
                {
                    // Month 1, day 1 of the HebrewCalendar is the first day of that Hebrew year;
                    // it is used only to format the year label.
                    var date = new DateTime(year, 1, 1, hebrewCalendar);

                    years.Add(year, date.ToString("yyyyy", hebrewCultureInfo));
                }
            }
            else
            {
                for (int year = MinDate.Year; year <= MaxDate.Year; year++)
                {
                    years.Add(year, year.ToString());
                }
            }
        }

        void CalculateMonths()
        {
            months.Clear();
            if (IsHebrewCalendar())
            {
                // Months start at MinDate's month only in MinDate's Hebrew year, and at 1
                // otherwise. GetMonthsInYear returns 13 for leap years.
                int firstMonth = hebrewCalendar.GetYear(SelectedDate) == hebrewCalendar.GetYear(MinDate) ? hebrewCalendar.GetMonth(MinDate) : 1;
                int year = hebrewCalendar.GetYear(SelectedDate);
                int maxMonth = hebrewCalendar.GetMonthsInYear(year);
                for (int month = firstMonth; month <= maxMonth; month++)
                {
                    var date = new DateTime(year, month, 1, hebrewCalendar);
                    months.Add(month, date.ToString("MMMM", hebrewCultureInfo));
                }
            }
            else
            {
                // Example: with a MinDate of 2020-05-10 and a selected date in 2020, the keys are
                // 5 to 12; in 2021 they are 1 to 12.
                int firstMonth = SelectedDate.Year == MinDate.Year ? MinDate.Month : 1;
                int maxMonth = 12;
                for (int month = firstMonth; month <= maxMonth; month++)
                {
                    months.Add(month, month.ToString());
                }
            }
        }

        void CalculateDays()
        {
            days.Clear();
            if (IsHebrewCalendar())
            {
                // Days start at MinDate's day only when both the Hebrew year and the month match
                // MinDate.
                int firstDay = hebrewCalendar.GetYear(SelectedDate) == hebrewCalendar.GetYear(MinDate) && hebrewCalendar.GetMonth(SelectedDate) == hebrewCalendar.GetMonth(MinDate) ? hebrewCalendar.GetDayOfMonth(MinDate) : 1;
                int year = hebrewCalendar.GetYear(SelectedDate);
                int month = hebrewCalendar.GetMonth(SelectedDate);
                int maxDay = hebrewCalendar.GetDaysInMonth(year, month);
                for (int day = firstDay; day <= maxDay; day++)
                {
                    var date = new DateTime(year, month, day, hebrewCalendar);
                    days.Add(day, date.ToString("dd", hebrewCultureInfo));
                }
            }
            else
            {
                // Example: with a MinDate of 2020-05-10, May 2020 gives days 10 to 31 and June
                // 2020 gives days 1 to 30.
                int firstDay = SelectedDate.Year == MinDate.Year && SelectedDate.Month == MinDate.Month ? MinDate.Day : 1;
                int maxDay = gregorianCalendar.GetDaysInMonth(SelectedDate.Year, SelectedDate.Month);
                for (int day = firstDay; day <= maxDay; day++)
                {
                    days.Add(day, day.ToString());
                }
            }
        }

        /// <summary>
        /// After this call, Selected still updates the lists but notifies no one.
        /// </summary>
        public void Cleanup()
        {
            dateChanged = null;
        }

        public override nint GetComponentCount(UIPickerView pickerView)
        {
            return numberOfComponents;
        }

        /// <summary>
        /// Components 0 to 2 follow the calendar's column order. Any other component throws
        /// InvalidProgramException.
        /// </summary>
        public override nint GetRowsInComponent(UIPickerView pickerView, nint component)
        {
            if (component == 0)
            {
                return IsHebrewCalendar() ? years.Count() : months.Count();
            }
            else if (component == 1)
            {
                return IsHebrewCalendar() ? months.Count() : days.Count();

            }
            else if (component == 2)
            {
                return IsHebrewCalendar() ? days.Count() : years.Count();
            }
            else throw new InvalidProgramException("unsupported number of components");
        }

        /// <summary>
        /// The row is a position in the list, so it must be below that list's count or ElementAt
        /// throws.
        /// </summary>
        public override string GetTitle(UIPickerView pickerView, nint row, nint component)
        {
            if (component == 0)
            {
                return IsHebrewCalendar() ? years.Values.ElementAt((int)row) : months.Values.ElementAt((int)row);

            }
            else if (component == 1)
            {
                return IsHebrewCalendar() ? months.Values.ElementAt((int)row) : days.Values.ElementAt((int)row);
            }
            else if (component == 2)
            {
                return IsHebrewCalendar() ? days.Values.ElementAt((int)row) : years.Values.ElementAt((int)row);
            }
            else throw new InvalidProgramException("unsupported number of components");
        }

        bool IsHebrewCalendar()
        {
            return CalendarType == CalendarType.Hebrew;
        }

        /// <summary>
        /// Rebuilds dependent lists after a column change, then builds the date. Hebrew reads all
        /// three selected rows; rows past the end of a shrunken list are clamped to its last entry,
        /// e.g. a selected day row of 30 with 29 days maps to row 28. Gregorian keeps the month and
        /// day shown before the rebuild, clamped into the new month and day range.
        /// </summary>
        public override void Selected(UIPickerView pickerView, nint row, nint component)
        {
            // A failure here, such as a row past the end of a list or a date that doesn't exist,
            // falls through to the catch.
            try
            {
                // The Gregorian month and day keys are saved before the lists are rebuilt, because
                // a rebuild shifts which key a row holds. Example: with MinDate in May 2020, row 2
                // is July in 2020 but March in 2021.
                int previousMonth = 0, previousDay = 0;
                if (!IsHebrewCalendar())
                {
                    previousMonth = months.Keys.ElementAt((int)pickerView.SelectedRowInComponent(0));
                    previousDay = days.Keys.ElementAt((int)pickerView.SelectedRowInComponent(1));
                }
                if (component == 0)
                {
                    if (IsHebrewCalendar())
                    {
                        // Keeps the month and day from SelectedDate in the new year. A 13th month
                        // or a day missing from that year makes the constructor throw.
                        SelectedDate = new DateTime(years.Keys.ElementAt((int)pickerView.SelectedRowInComponent(0)), hebrewCalendar.GetMonth(SelectedDate), hebrewCalendar.GetDayOfMonth(SelectedDate), hebrewCalendar);

                        //calculate months is important for when we switch years , our month selection might no longer apply to this year and we need to generate a new list
                        CalculateMonths();
                        CalculateDays();
                    }
                    else
                    {
                        // A month change keeps the year, so only the day list depends on it.
                        SelectedDate = new DateTime(years.Keys.ElementAt((int)pickerView.SelectedRowInComponent(2)), months.Keys.ElementAt((int)pickerView.SelectedRowInComponent(0)), 1);

                        CalculateDays();
                    }
                }
                else if (component == 1)
                {
                    if (IsHebrewCalendar())
                    {
                        var selectedYear = years.Keys.ElementAt((int)pickerView.SelectedRowInComponent(0));
                        var selectedMonth = months.Keys.ElementAt((int)pickerView.SelectedRowInComponent(1));
                        // The day is clamped to the new month. For example, day 30 moved into a
                        // 29-day month becomes 29.
                        SelectedDate = new DateTime(selectedYear, selectedMonth, Math.Min(hebrewCalendar.GetDayOfMonth(SelectedDate), hebrewCalendar.GetDaysInMonth(selectedYear, selectedMonth)), hebrewCalendar);
                        //calculate day is important as month can have different number of days and we do not need to generate a new day list always
                        CalculateDays();
                    }
                }
                else if (component == 2)
                {
                    // A change to the day column rebuilds nothing; the date is read from the
                    // wheels below.
                    if (!IsHebrewCalendar())
                    {
                        // A year change starts from 1 January, so the month and day lists are
                        // rebuilt for that year.
                        SelectedDate = new DateTime(years.Keys.ElementAt((int)pickerView.SelectedRowInComponent(2)), 1, 1);

                        //calculate months are important , month must always match to first day of picker , if user changes the year, we must renew the initial month list. If we don't then we will see in next checks month not found because we always take the minumim month in the current list provided to us
                        CalculateMonths();
                        CalculateDays();
                    }
                }

                // Reloaded before the rows are read, so the picker's counts match the rebuilt
                // lists.
                pickerView.ReloadAllComponents();

                if (IsHebrewCalendar())
                {
                    var hebrewYear = years.Keys.ElementAt((int)pickerView.SelectedRowInComponent(0));
                    var hebrewMonth = (int)pickerView.SelectedRowInComponent(1) >= months.Count() ? months.Count() - 1 : (int)pickerView.SelectedRowInComponent(1);
                    var month = months.Keys.ElementAt(hebrewMonth);
                    var day = (int)pickerView.SelectedRowInComponent(2) >= days.Count() ? days.Count() - 1 : (int)pickerView.SelectedRowInComponent(2);
                    var hebrewDay = days.Keys.ElementAt(day);

                    var date = new DateTime(hebrewYear, month, hebrewDay, hebrewCalendar);
                    dateChanged?.Invoke(date);
                }
                else
                {
                    var year = years.Keys.ElementAt((int)pickerView.SelectedRowInComponent(2));
                    // Example: a saved month of 3 with month keys 5 to 12 becomes 5. A saved day
                    // of 31 in June then becomes 30.
                    var month = Math.Min(Math.Max(previousMonth, months.Keys.First()), months.Keys.Last());
                    var firstDay = year == MinDate.Year && month == MinDate.Month ? MinDate.Day : 1;
                    var day = Math.Min(Math.Max(previousDay, firstDay), gregorianCalendar.GetDaysInMonth(year, month));

                    var date = new DateTime(year, month, day);
                    // When this date differs from the model's SelectedDate, the renderer's
                    // property handler rebuilds the lists and reselects the wheels.
                    dateChanged?.Invoke(date);
                }
            }
            catch (Exception)
            {
                // Recovers by reporting the last stored SelectedDate and redrawing all wheels
                // around it.
                dateChanged?.Invoke(SelectedDate);

                CalculateComponents();
                pickerView.ReloadAllComponents();
                SelectDateTime(pickerView, SelectedDate);
            }
        }

        public void SelectDateTime(UIPickerView pickerView, DateTime dateTime)
        {
            // Returns without selecting if the picker is missing, its column count differs, or any
            // list is empty.
            if (pickerView == null ||
                pickerView.NumberOfComponents != numberOfComponents ||
                (years?.Any() != true || months?.Any() != true || days?.Any() != true))
            {
                return;
            }

            // Each wheel moves, without animation, to the position of the date's key in that
            // column's list.
            if (IsHebrewCalendar())
            {
                var year = years.Keys.ToList().IndexOf(hebrewCalendar.GetYear(dateTime));
                pickerView.Select(year, 0, false);

                var month = months.Keys.ToList().IndexOf(hebrewCalendar.GetMonth(dateTime));
                pickerView.Select(month, 1, false);

                var day = days.Keys.ToList().IndexOf(hebrewCalendar.GetDayOfMonth(dateTime));
                pickerView.Select(day, 2, false);
            }
            else
            {
                var year = years.Keys.ToList().IndexOf(dateTime.Year);
                pickerView.Select(year, 2, false);

                var month = months.Keys.ToList().IndexOf(dateTime.Month);
                pickerView.Select(month, 0, false);

                var day = days.Keys.ToList().IndexOf(dateTime.Day);
                pickerView.Select(day, 1, false);
            }
        }
    }
}
