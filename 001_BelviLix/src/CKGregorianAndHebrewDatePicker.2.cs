/*
 * A View-based date picker that implements IValidationBehaviorHandler and IErrorControl. Its
 * calendar, minimum date, selected date and error text are write-only properties that ignore their
 * values, and its focus handlers have empty bodies.
 */
using BelviLix.Domain.Models;

namespace BelviLix
{
    public class CKGregorianAndHebrewDatePicker : View, IValidationBehaviorHandler, IErrorControl
    {
        public CalendarType CalendarType
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public DateTime MinDate
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public DateTime SelectedDate
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public string ErrorText
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        /// <summary>
        /// Both events use custom add and remove accessors with empty bodies. So += and -= compile,
        /// but no handler is stored and nothing here can raise either event.
        /// </summary>
        public event EventHandler ClearErrorText
        {
#pragma warning disable S1144, AV1311
            add { }
#pragma warning restore S1144, AV1311

#pragma warning disable S1144, AV1311
            remove { }
#pragma warning restore S1144, AV1311
        }

        public event EventHandler ValidateState
        {
#pragma warning disable S1144, AV1311
            add { }
#pragma warning restore S1144, AV1311

#pragma warning disable S1144, AV1311
            remove { }
#pragma warning restore S1144, AV1311
        }

        public CKGregorianAndHebrewDatePicker()
        {
        }

        private void OnFocused(object sender, FocusEventArgs e)
        {
        }

        private void OnUnfocused(object sender, FocusEventArgs e)
        {
        }
    }
}
