/*
 * Wraps an expiration date picker, a floating label, an entry and an error label into one form
 * field. Write-only setters forward values to those children. Focus changes reported to the
 * handlers are raised again as this control's own OnFocus and OnUnfocus events. Hiding the control
 * takes focus away from the picker.
 */
using System.Diagnostics;

namespace BelviLix;

public partial class CKFloatingExpDate : CKGrid, IFocusableTarget, IErrorControl
{
    public event EventHandler<FocusEventArgs> OnFocus;
    public event EventHandler<FocusEventArgs> OnUnfocus;


    #region "BINDABLE PROPERTIES"


    public string ErrorText
    {
        set
        {
            if (errorLbl.Text != value)
            {
                errorLbl.Text = value;
            }
        }
    }

    public string Placeholder
    {
        set
        {
            if (expirationDatePicker.Placeholder != value)
            {
                expirationDatePicker.Placeholder = value;
            }

            // The same value is used both as the picker's placeholder and as the floating label's
            // text.
            if (lbl.Text != value)
            {
                lbl.Text = value;
            }
        }
    }


    private bool _isRequired;
    public bool IsRequired
    {
        set
        {
            _isRequired = value;
        }
    }

    public Style InputElementStyle
    {
        set
        {
            if (entry.Style != value)
            {
                entry.Style = value;
            }
        }
    }

    public DateTime MinDate
    {
        set
        {
            if (expirationDatePicker.MinimumDate != value)
            {
                expirationDatePicker.MinimumDate = value;
            }
        }
    }

    public DateTime SelectedDate
    {
        set
        {
            if (expirationDatePicker.Date != value)
            {
                expirationDatePicker.Date = value;
            }
        }
    }


    void Handle_Focused(object sender, FocusEventArgs e)
    {
        OnFocus?.Invoke(this, e);
    }

    void Handle_Unfocused(object sender, FocusEventArgs e)
    {
        OnUnfocus?.Invoke(this, e);
    }

    public void Focus()
    {
        // The picker is made visible before focus is requested, so it can be shown when it takes
        // focus.
        expirationDatePicker.IsVisible = true;
        expirationDatePicker.Focus();
    }


    #endregion



    public CKFloatingExpDate()
	{
		InitializeComponent();
        // The control listens to its own property changes so it can react when it is hidden.
        this.PropertyChanged += CKFloatingExpDate_PropertyChanged;
    }

    private void CKFloatingExpDate_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if(e.PropertyName == nameof(IsVisible))
        {
            if (IsVisible == false)
            {
                // A hidden control should not keep its picker focused.
                expirationDatePicker.Unfocus();
            }
        }
    }

    public void InvokeFocus()
    {
        // The sender and arguments are null, so OnFocus subscribers get null FocusEventArgs.
        Handle_Focused(null, null);
        Debug.WriteLine("invoke exp date focus");
    }

    public void InvokeUnfocus()
    {
        Handle_Unfocused(null, null);
        Debug.WriteLine("invoke exp date unfocus");
    }
}
