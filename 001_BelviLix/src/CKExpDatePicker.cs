/*
 * Holds the state of a month-and-year expiry picker as bindable properties: the chosen date, the
 * allowed range, the date it opens on and the text colour. SelectDate is the one place in this
 * class where a choice is recorded: it stores the date, then reports its month and year through
 * DateChanged and raises DateSelected with the old and new dates. Focus on the view is passed on
 * as OnFocus, and IFocusableTarget callers move focus with InvokeFocus and InvokeUnfocus.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    public class CKExpDatePicker : View, IFocusableTarget
    {
        /// <summary>
        /// The defaults are computed once from DateTime.Now when the static field is created.
        /// OneWayToSource means a binding only pushes the picked date out to its source.
        /// </summary>
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(propertyName: nameof(SelectedDate), returnType: typeof(DateTime), declaringType: typeof(CKExpDatePicker), defaultValue: new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), defaultBindingMode: BindingMode.OneWayToSource);

        public DateTime SelectedDate
        {
            get { return (DateTime)GetValue(SelectedDateProperty); }
            set { SetValue(SelectedDateProperty, value); }
        }

        /// <summary>
        /// Nothing in this class keeps SelectedDate between MinDate and MaxDate.
        /// </summary>
        public static readonly BindableProperty MinDateProperty = BindableProperty.Create(propertyName: nameof(MinDate), returnType: typeof(DateTime), declaringType: typeof(CKExpDatePicker), defaultValue: DateTime.Now);

        public DateTime MinDate
        {
            get { return (DateTime)GetValue(MinDateProperty); }
            set { SetValue(MinDateProperty, value); }
        }

        public static readonly BindableProperty MaxDateProperty = BindableProperty.Create(propertyName: nameof(MaxDate), returnType: typeof(DateTime), declaringType: typeof(CKExpDatePicker), defaultValue: DateTime.Now.AddYears(10));

        public DateTime MaxDate
        {
            get { return (DateTime)GetValue(MaxDateProperty); }
            set { SetValue(MaxDateProperty, value); }
        }

        /// <summary>
        /// The date the picker opens on (the entered expiry, or the first allowed month).
        /// </summary>
        public static readonly BindableProperty PreselectDateProperty = BindableProperty.Create(propertyName: nameof(PreselectDate), returnType: typeof(DateTime), declaringType: typeof(CKExpDatePicker), defaultValue: new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));

        public DateTime PreselectDate
        {
            get { return (DateTime)GetValue(PreselectDateProperty); }
            set { SetValue(PreselectDateProperty, value); }
        }

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(CKExpDatePicker), Color.Default);

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// The platform picker reports each month/year the user turns to, and the date chosen.
        /// </summary>
        public CKExpDatePickerMonthYearChanged DateChanged { get; set; }

        /// <summary>
        /// The platform picker's Done; the popup that hosts the picker closes on it.
        /// </summary>
        public Action<bool> OnOk { get; set; }

        public event EventHandler<DateChangedEventArgs> DateSelected;

        public void SelectDate(DateTime date)
        {
            // The previous value is taken before the assignment so DateSelected can report it;
            // handlers then read the new SelectedDate.
            var old = SelectedDate;
            SelectedDate = date;
            // The arguments are the month first, then the year.
            DateChanged?.Invoke(date.Month, date.Year);
            DateSelected?.Invoke(this, new DateChangedEventArgs(old, date));
        }

        public CKExpDatePicker()
        {
            Focused += Internal_HandleFocused;
        }

        private void Internal_HandleFocused(object sender, FocusEventArgs e)
        {
            // Passes on the base Focused event with the same arguments, so OnFocus subscribers see
            // this picker as the sender.
            OnFocus?.Invoke(this, e);
        }

        public void InvokeFocus()
        {
            Focus();
        }

        public void InvokeUnfocus()
        {
            Unfocus();
        }

        public event EventHandler<FocusEventArgs> OnFocus;
    }
}
