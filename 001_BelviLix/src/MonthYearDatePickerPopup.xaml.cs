/*
 * Wraps the month-year date picker in a popup page. The constructor passes the minimum date,
 * preselected date and change callback into the inner picker, and routes the picker's OK to
 * ClosePopupOnDone. ClosePopupOnDone calls OnOk with Next and pops the modal, while ClosePopup
 * pops it without calling OnOk.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BelviLix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MonthYearDatePickerPopup : BindablePopupPage
    {
        public DateTime? MinDate { get; set; }
        public DateTime PreselectDate { get; set; }
        public CKExpDatePickerMonthYearChanged DateChanged { get; set; }
        public Action<DatePickerFocusDirection> OnOk { get; set; }

        public MonthYearDatePickerPopup(DateTime? minDate, DateTime preselectDate, CKExpDatePickerMonthYearChanged dateChanged, Action<DatePickerFocusDirection> onOk = null)
        {
            InitializeComponent();

            MinDate = minDate;
            PreselectDate = preselectDate;
            DateChanged = dateChanged;
            OnOk = onOk;

            // A null minimum keeps the picker's own minimum date.
            this.datePicker.MinDate = MinDate ?? this.datePicker.MinDate;
            this.datePicker.PreselectDate = PreselectDate;
            this.datePicker.OnOk = this.ClosePopupOnDone;
            this.datePicker.DateChanged = DateChanged;
        }

        private void ClosePopup(object sender, EventArgs e)
        {
            NavPage.PopProviderModalAsync(true);
        }

        /// <summary>
        /// The bool from the picker is not read, and OnOk may be null.
        /// </summary>
        private void ClosePopupOnDone(bool ignored)
        {
            OnOk?.Invoke(DatePickerFocusDirection.Next);
            NavPage.PopProviderModalAsync(true);
        }
    }
}
