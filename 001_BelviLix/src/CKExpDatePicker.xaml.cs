/*
 * A bare View that holds a selected date and its bounds, each raising change notifications only
 * when its value actually changes. It meets IFocusableTarget by letting callers signal focus
 * directly. InvokeFocus and InvokeUnfocus both go through Internal_HandleFocused, which raises
 * OnFocus with a FocusEventArgs flagged true or false.
 */
namespace BelviLix;

public class CKExpDatePicker : View, IFocusableTarget
{
    public DateTime SelectedDate
    {
        get;
        set
        {
            if (SelectedDate == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public DateTime MinDate
    {
        get;
        set
        {
            if (MinDate == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();

        }
    }

    public DateTime MaxDate
    {
        get;
        set
        {
            if (MaxDate == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();

        }
    }

    private void Internal_HandleFocused(object? sender, FocusEventArgs e)
    {
        OnFocus?.Invoke(this, e);
    }

    public void InvokeFocus() => Internal_HandleFocused(this, new FocusEventArgs(this, true));

    public void InvokeUnfocus() => Internal_HandleFocused(this, new FocusEventArgs(this, false));

    public event EventHandler<FocusEventArgs>? OnFocus;

    static CKExpDatePicker()
    {

    }
}
