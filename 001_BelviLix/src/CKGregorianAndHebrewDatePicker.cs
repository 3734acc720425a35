/*
 * Declares a view with no drawing code of its own that exposes a calendar type, a lower date bound
 * and a selected date as bindable properties, each wrapping GetValue and SetValue.
 */
using BelviLix.Domain.Models;
using System;
using Xamarin.Forms;

namespace BelviLix
{
    public class CKGregorianAndHebrewDatePicker : View
    {
        public static readonly BindableProperty CalendarTypeProperty = BindableProperty.Create(nameof(CalendarType), typeof(CalendarType), typeof(CKGregorianAndHebrewDatePicker));
        public static readonly BindableProperty MinDateProperty = BindableProperty.Create(nameof(MinDate), typeof(DateTime), typeof(CKGregorianAndHebrewDatePicker), DateTime.MinValue);
        /// <summary>
        /// The Today default is read once, when the static field is initialized, and only this
        /// property binds two-way so a picked date flows back to its source.
        /// </summary>
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(nameof(SelectedDate), typeof(DateTime), typeof(CKGregorianAndHebrewDatePicker), DateTime.Today, BindingMode.TwoWay);

        public CalendarType CalendarType { get => (CalendarType)GetValue(CalendarTypeProperty); set => SetValue(CalendarTypeProperty, value); }
        public DateTime MinDate { get => (DateTime)GetValue(MinDateProperty); set => SetValue(MinDateProperty, value); }
        public DateTime SelectedDate { get => (DateTime)GetValue(SelectedDateProperty); set => SetValue(SelectedDateProperty, value); }
    }
}
