/*
 * Entry subclass that adds underline, inset and cursor settings, a text-changed command and
 * Return-key focus chaining. Most added properties skip unchanged values and otherwise raise
 * PropertyChanging and PropertyChanged so bindings see the change. The constructor sends every
 * text change to TextChangedCommand and Entry's own Completed event to Goto. Goto runs the
 * handlers registered through Next or, if there are none, focuses the next CKEntry among the
 * parent layout's children.
 */
namespace BelviLix;

public class CKEntry : Entry
{
    public double TextRightInset
    {
        get;
        set
        {
            if (TextRightInset == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public double TextLeftInset
    {
        get;
        set
        {
            if (TextLeftInset == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public double UnderlineSpacing
    {
        get;
        set
        {
            if (UnderlineSpacing == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public bool DrawUnderline
    {
        get;
        set
        {
            if (DrawUnderline == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public Color UnderlineFocusedColor
    {
        get;
        set
        {
            if (UnderlineFocusedColor == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public Color UnderlineUnfocusedColor
    {
        get;
        set
        {
            if (UnderlineUnfocusedColor == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// There is no equality guard, so every assignment, even of the same color, drops and
    /// reattaches the handler so its mapping runs again.
    /// </summary>
    public Color CursorColor
    {
        get;
        set
        {
            field = value;

            var oldControlHandler = Handler;

            Handler = null;

            Handler = oldControlHandler;
        }
    }

    public double UnderlineHeight
    {
        get;
        set
        {
            if (UnderlineHeight == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public bool EnableMultipleSeparatorsForNumericKeyboard
    {
        get;
        set
        {
            if (EnableMultipleSeparatorsForNumericKeyboard == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public Command<TextChangedEventArgs> TextChangedCommand
    {
        get;
        set
        {
            if (TextChangedCommand == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public CKEntry()
    {
        TextChanged += CKEntry_TextChanged;
        // The base prefix is needed here, since a bare Completed would mean the private event
        // declared below.
        base.Completed += Goto;
    }

    private void CKEntry_TextChanged(object? sender, TextChangedEventArgs e)
    {
        // Passes the TextChangedEventArgs, which carry the old and new text, as the parameter;
        // nothing runs when no command is set.
        TextChangedCommand?.Execute(e);
    }

    /// <summary>
    /// Write-only. Each assignment adds another handler that focuses the given entry and keeps the
    /// earlier ones, so assigning twice focuses both in turn.
    /// </summary>
    public CKEntry Next { set => Completed += (_, _) => value.Focus(); }

    /// <summary>
    /// Private and named like Entry.Completed, so inside this class the name means this event,
    /// while outside code still reaches Entry's.
    /// </summary>
    private event EventHandler Completed;

    private void Goto(object? sender, EventArgs e)
    {
        Completed?.Invoke(this, EventArgs.Empty);

        // Fallback used only when nothing was chained through Next. Example: children [Label,
        // this, Button, CKEntry B] give myIndex 1, the loop skips the Button at 2 and focuses B at
        // 3. With no later CKEntry, focus stays where it is.
        if (Completed is null &&
            Parent is Layout layout)
        {
            var myIndex = layout
                .IndexOf(this);

            for (var i = myIndex + 1;
                 i < layout.Children.Count;
                 i++)
            {
                if(layout.Children[i] is not CKEntry forwardEntry)
                {
                    continue;
                }

                forwardEntry.Focus();
                return;
            }
        }
    }

    /// <summary>
    /// Raises only the handlers added through Next, without Goto's sibling fallback.
    /// </summary>
    public void InvokeCompleted() => Completed?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// Hides Entry.ReturnType, and the setter also writes the base property so the Entry itself
    /// gets the value. The guard compares only against this property's own field.
    /// </summary>
    public ReturnType ReturnType
    {
        get;
        set
        {
            if (ReturnType == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            base.ReturnType = value;
            OnPropertyChanged();
        }
    }

    static CKEntry()
    {

    }
}
