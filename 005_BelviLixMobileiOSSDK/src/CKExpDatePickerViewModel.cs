/*
 * Drives a two-column month and year UIPickerView whose choices are kept between MinDate and
 * MaxDate. Callers set MinDate, MaxDate and SelectedDate, then call CalculateComponents before the
 * picker asks for rows. Each row maps to a dictionary key by adding the row to the value
 * GetFirstKeyInDictionary returns. A selection updates SelectedDate, rebuilds the month list when
 * the year changes, reselects both columns and passes the date to the dateChanged callback.
 */
using BelviLix.Common;
using CoreGraphics;
using System;
using System.Collections.Generic;
using System.Globalization;
using UIKit;

namespace BelviLix.Mobile.iOS.SDK
{
    public class CKExpDatePickerViewModel : UIPickerViewModel
    {
        /// <summary>
        /// These can be set from outside but read only here, so the picker's own state stays in
        /// this class.
        /// </summary>
        public DateTime SelectedDate { private get; set; }
        public DateTime MinDate { private get; set; }
        public DateTime MaxDate { private get; set; }
        private Dictionary<int, string> Months;
        private Dictionary<int, string> Years;

        private CKExpDatePickerDateChanged dateChanged;

        public CKExpDatePickerViewModel(CKExpDatePickerDateChanged dateChanged)
        {
            this.dateChanged = dateChanged;
        }

        public void CalculateComponents()
        {
            CalculateYear();
            CalculateMonths();
        }

        private void CalculateYear()
        {
            Years = new Dictionary<int, string>();
            // Both end years are included, so years Y to Y+6 give seven rows.
            for (int year = MinDate.Year; year <= MaxDate.Year; year++)
                Years.Add(year, year.ToString(CultureInfo.InvariantCulture));
        }

        private void CalculateMonths()
        {
            Months = new Dictionary<int, string>();
            int minMonth = 1;
            int maxMonth = 12;
            // The month list is cut short only in the boundary years, and it uses SelectedDate's
            // year, so SelectedDate must be set first. If MinDate's month is 5 in that year, the
            // keys are 5 to 12, which is eight rows.
            if (SelectedDate.Year == MinDate.Year)
                minMonth = MinDate.Month;

            if (SelectedDate.Year == MaxDate.Year)
                maxMonth = MaxDate.Month;

            for (int month = minMonth; month <= maxMonth; month++)
                Months.Add(month, DateHelper.FirstLetterToUpper(CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month)));
        }

        public override nint GetComponentCount(UIPickerView pickerView)
        {
            return 2;
        }

        public override nint GetRowsInComponent(UIPickerView pickerView, nint component)
        {
            switch (component)
            {
                case 0:
                    return Months.Count;
                case 1:
                    return Years.Count;
            }

            return 0;
        }

        public override nfloat GetComponentWidth(UIPickerView pickerView, nint component)
        {
            switch (component)
            {
                case 0:
                    return 80F;
                case 1:
                    return 100F;
            }

            return 0;
        }

        public override string GetTitle(UIPickerView pickerView, nint row, nint component)
        {
            switch (component)
            {
                case 0:
                    // Row 0 shows the first key, so when months start at 5, row 2 shows month 5 +
                    // 2 = 7.
                    return Months[(int)row + Months.GetFirstKeyInDictionary()];
                case 1:
                    return Years[(int)row + Years.GetFirstKeyInDictionary()];
            }

            return "Not found";
        }

        public override void Selected(UIPickerView pickerView, nint row, nint component)
        {
            switch (component)
            {
                case 0:
                    //We can chage the selected month, only to values that are posible inside the year that is selected
                    if (SelectedDate.Year == MinDate.Year)
                        SelectedDate = SelectedDate.AddMonths((int)row + Months.GetFirstKeyInDictionary() - SelectedDate.Month);
                    else
                        SelectedDate = SelectedDate.AddMonths((int)row + 1 - SelectedDate.Month);
                    break;
                case 1:
                    //We can chage the selected year
                    SetSelectedDate(SelectedDate.AddYears((int)row + Years.GetFirstKeyInDictionary() - SelectedDate.Year));

                    //We need to recalculate the months we can use, since it could be a year different that the one selected
                    CalculateMonths();

                    // The month count may have changed, so column 0 must reload before its rows
                    // are reselected.
                    pickerView.ReloadComponent(0);
                    break;
            }

            // Reselecting makes both columns match the date after any clamping.
            SelectDateTime(pickerView, SelectedDate);

            dateChanged?.Invoke(SelectedDate);
        }

        public void SelectDateTime(UIPickerView pickerView, DateTime dateTime)
        {
            SelectedDate = dateTime;
            // Each row is the value minus the first key, the reverse of the mapping in GetTitle.
            pickerView.Select(SelectedDate.Month - Months.GetFirstKeyInDictionary(), 0, false);
            pickerView.Select(SelectedDate.Year - Years.GetFirstKeyInDictionary(), 1, false);
        }

        public void SetSelectedDate(DateTime dateTime)
        {
            if (dateTime < MinDate)
                SelectedDate = MinDate;
            else if (dateTime > MaxDate)
                SelectedDate = MaxDate;
            else
                SelectedDate = dateTime;
        }

        /// <summary>
        /// After this, Months and Years are null, so CalculateComponents must run again before the
        /// picker is used.
        /// </summary>
        public void Cleanup()
        {
            SelectedDate = default;
            MinDate = default;
            MaxDate = default;
            Months = default;
            Years = default;
        }
    }
}
