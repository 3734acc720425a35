/*
 * Provides a date-entry field whose placeholder label floats up and shrinks while the picker has
 * focus and returns when focus leaves, forwarding those focus changes through its own events. The
 * constructor wires the picker's focus and property-change events, and any change to the picker's
 * date sets FormState to Edited.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;

namespace BelviLix
{
    public partial class CKFloatingExpDate : CKGrid, IFocusableTarget, IErrorControl
    {
        public event EventHandler<FocusEventArgs> OnFocus;
        public event EventHandler<FocusEventArgs> OnUnfocus;

        public string ErrorText { get => errorLabel.Text; set => errorLabel.Text = value; }
        public string Placeholder { set => placeholderLabel.Text = value; }
        public bool IsRequired { set => requiredMarker.IsVisible = value; }
        public Style InputElementStyle { set => value.ApplyToAll(datePicker, placeholderLabel); }
        public DateTime MinDate { set => this.datePicker.MinimumDate = value; }
        public DateTime SelectedDate { set => this.datePicker.Date = value; }

        void Handle_Focused(object sender, FocusEventArgs e)
        {
            // Moves the label up by its own height and scales it to 75% over 75 ms; the animations
            // are not awaited, so OnFocus fires before they finish.
            placeholderLabel.TranslateTo(0, -placeholderLabel.Height, 75).ConfigureAwait(false);
            placeholderLabel.ScaleTo(0.75, 75).ConfigureAwait(false);
            OnFocus?.Invoke(sender, e);
        }

        void Handle_Unfocused(object sender, FocusEventArgs e)
        {
            placeholderLabel.TranslateTo(0, 0, 75).ConfigureAwait(false);
            placeholderLabel.ScaleTo(1, 75).ConfigureAwait(false);
            OnUnfocus?.Invoke(sender, e);
        }

        public void Focus() => datePicker.Focus();

        public CKFloatingExpDate()
        {
            InitializeComponent();
            // Defaults the earliest selectable date to today, with the time stripped; the MinDate
            // setter can replace it later.
            datePicker.MinimumDate = DateTime.Now.Date;
            datePicker.Focused += Handle_Focused;
            datePicker.Unfocused += Handle_Unfocused;
            datePicker.PropertyChanged += CKFloatingExpDate_PropertyChanged;
        }

        /// <summary>
        /// Whenever the picker's date changes, FormState is set to Edited.
        /// </summary>
        void CKFloatingExpDate_PropertyChanged(object sender, PropertyChangedEventArgs e) 
        {
            if (e.PropertyName == DatePicker.DateProperty.PropertyName)
            {
                FormState = FormFieldState.Edited;
            }
        }

        /// <summary>
        /// Passes null event args, so subscribers receive this control as sender and a null
        /// FocusEventArgs.
        /// </summary>
        public void InvokeFocus() => this.Handle_Focused(this, null);
        public void InvokeUnfocus() => this.Handle_Unfocused(this, null);
    }
}
