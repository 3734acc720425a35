/*
 * Card-expiry input that pairs a date picker with an entry showing the chosen date as MM/YY. The
 * entry text is set once at construction with the shared expiry format, then rewritten whenever
 * the picker raises a change for Date. The focus handlers swap the border between two stored
 * colors and copy the focus state onto the entry. InvokeFocus and InvokeUnfocus raise the public
 * focus events for callers.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SLExpDateWithBorder : ContentView, IFocusableTarget, IErrorControl, IValidationBehaviorHandler
{
    #region Events
    public event EventHandler<FocusEventArgs> OnFocus;
    public event EventHandler<FocusEventArgs> OnUnfocus;
    public event EventHandler ClearErrorText;
    public event EventHandler ValidateState;
    #endregion

    #region Public properties
    public string ErrorText { set => this.ErrorTextBackingField = value; }
    public string Placeholder { set => this.entry.Placeholder = value; }
    public bool IsRequired { set => this.IsRequiredBackingField = value; }
    public Style InputElementStyle { set => this.entry.Style = value; }
    public DateTime MinDate { set => this.expirationDatePicker.MinimumDate = value; }
    public DateTime SelectedDate { set => this.expirationDatePicker.Date = value; }
    #endregion

    private void Handle_Focused(object sender, FocusEventArgs e)
    {
        this.BorderColor = (Color)this.BorderColor4BackingField!;
        this.entry.IsFocused = true;
    }

    private void Handle_Unfocused(object sender, FocusEventArgs e)
    {
        this.BorderColor = (Color)this.BorderColor1BackingField!;
        this.entry.IsFocused = false;
    }

    public void Focus() => this.expirationDatePicker.Focus();

    public SLExpDateWithBorder()
    {
        this.InitializeComponent();

        this.entry.Text = this.expirationDatePicker.Date.ToString(Constants.ControlFormats.CardExpireDateFormat);

        // Subscribed after the initial text is written, so that first text comes from the format
        // constant and not from SetEntryTextBasedOnSelectedDate.
        this.expirationDatePicker.PropertyChanged += this.SLExpDateWithBorder_PropertyChanged;
    }

    private void SLExpDateWithBorder_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Changes to other picker properties, such as MinimumDate, leave the entry untouched.
        var hasDateChangedPropertyName = e.PropertyName is not null &&
            (e.PropertyName == nameof(this.expirationDatePicker.Date));

        if (hasDateChangedPropertyName)
        {
            this.SetEntryTextBasedOnSelectedDate();
        }
    }

    private void SetEntryTextBasedOnSelectedDate()
    {
        var month = this.expirationDatePicker.Date.Month.ToString();

        // The month is padded to two digits; for example, 3 becomes "03" while 11 stays "11".
        if (uint.Parse(month) < 10)
        {
            month = $"0{month}";
        }

        // Keeps the last two characters of the year, so 2027 gives "27" and March 2027 shows
        // "03/27".
        var year = this.expirationDatePicker.Date.Date.Year.ToString().Substring(this.expirationDatePicker.Date.Date.Year.ToString().Length - 2);

        this.entry.Text = $"{month}/{year}";
    }

    public void InvokeFocus() => this.OnFocus?.Invoke(this, new FocusEventArgs(this, true));

    public void InvokeUnfocus() => this.OnUnfocus?.Invoke(this, new FocusEventArgs(this, false));
}
