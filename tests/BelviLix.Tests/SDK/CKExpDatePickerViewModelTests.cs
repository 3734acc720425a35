/*
 * Picker sets the limits, selects a date and calculates the wheel rows, in that order. Each test
 * then picks a row and checks the date passed to the change callback. Going by the row comments,
 * component 0 is the month wheel and component 1 is the year wheel.
 */
using System;
using BelviLix.Mobile.iOS.SDK;
using UIKit;
using Xunit;

namespace BelviLix.Tests.SDK
{
    /// <summary>
    /// The expiry date picker's month and year wheels (005's CKExpDatePickerViewModel): a row
    /// picked on either wheel gives the date the picker reports.
    /// </summary>
    public class CKExpDatePickerViewModelTests
    {
        private static CKExpDatePickerViewModel Picker(DateTime min, DateTime max, DateTime selected, Action<DateTime> changed)
        {
            var picker = new CKExpDatePickerViewModel(date => changed(date)) { MinDate = min, MaxDate = max };
            picker.SetSelectedDate(selected);
            picker.CalculateComponents();
            return picker;
        }

        [Fact]
        public void PickingAShorterMonthOnThe31stGivesItsLastDay()
        {
            DateTime reported = default;
            var picker = Picker(new DateTime(2024, 1, 1), new DateTime(2030, 12, 31), new DateTime(2025, 1, 31), date => reported = date);

            // Row 3 of the month wheel is April. April has 30 days, so 31 January 2025 becomes 30
            // April.
            picker.Selected(new UIPickerView(), 3, 0); // April

            Assert.Equal(new DateTime(2025, 4, 30), reported);
        }

        [Fact]
        public void PickingTheFirstYearFrom29FebruaryKeepsTheDateInsideTheLimits()
        {
            DateTime reported = default;
            var picker = Picker(new DateTime(2027, 6, 1), new DateTime(2030, 12, 31), new DateTime(2028, 2, 29), date => reported = date);
            var wheels = new UIPickerView();

            // Row 0 of the year wheel is 2027, which has no 29 February. The date falls back to
            // MinDate, 1 June 2027, and the month wheel returns to its first row.
            picker.Selected(wheels, 0, 1); // 2027, whose months start at June

            Assert.Equal(new DateTime(2027, 6, 1), reported);
            Assert.Equal(0, (int)wheels.SelectedRowInComponent(0));
        }
    }
}
