/*
 * Entry with optional prefix and suffix entries beside a value entry and an error label. The
 * setters write straight to these child controls, and focus changes of the value entry are
 * re-raised as EntryFocused and EntryUnfocused. Whenever the value text changes, or a non-null
 * binding context arrives, the prefix and suffix entries are overwritten with the value text, but
 * only those that have a non-empty placeholder.
 */
using System.ComponentModel;

namespace BelviLix;

public partial class EntryWithSuffix : StackLayout
{
    #region Events

    public event EventHandler<FocusEventArgs> EntryFocused;
    public event EventHandler<FocusEventArgs> EntryUnfocused;

    #endregion

    #region Constructor

    public EntryWithSuffix()
    {
        InitializeComponent();

        // Listens to its own property changes so that a new binding context can resync the prefix
        // and suffix text.
        PropertyChanged += EntryWithSuffix_PropertyChanged;
    }

    #endregion

    #region Properties

    public string Text
    {
        set
        {
            valueEntry.Text = value;
        }
    }

    public string ErrorText
    {
        set
        {
            errorLabel.Text = value;
        }
    }

    public string Placeholder
    {
        set
        {
            valueEntry.Placeholder = value;
        }
    }

    public string SecondPlaceholder
    {
        set
        {
            suffixEntry.Placeholder = value;
        }
    }

    public string SuffixText
    {
        set
        {
            suffixEntry.Text = value;
        }
    }

    public string PrefixText
    {
        set
        {
            prefixEntry.Text = value;
        }
    }

    public bool IsSuffixVisible
    {
        set
        {
            suffixEntry.IsVisible = value;
        }
    }

    public bool IsPrefixVisible
    {
        set
        {
            prefixEntry.IsVisible = value;
        }
    }

    public Keyboard Keyboard
    {
        set
        {
            valueEntry.Keyboard = value;
        }
    }

    #endregion

    #region Event Handlers

    void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Any tap routed here moves keyboard focus into the value entry.
        valueEntry.Focus();
    }

    void EntryWithSuffix_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == BindingContextProperty.PropertyName)
        {
            // A null context skips the resync.
            if (BindingContext != null)
            {
                ChangePrefixEntryText();
                ChangeSuffixEntryText();
            }
        }
    }

    void ValueEntry_TextChanged(object sender, TextChangedEventArgs e)
    {
        ChangePrefixEntryText();
        ChangeSuffixEntryText();
    }

    void ChangePrefixEntryText()
    {
        // The placeholder acts as the switch: null or empty leaves the prefix text untouched,
        // while with placeholder "A" and value text "12" the prefix text becomes "12".
        if (!string.IsNullOrEmpty(prefixEntry.Placeholder))
        {
            if (prefixEntry.Text != valueEntry.Text)
            {
                prefixEntry.Text = valueEntry.Text;
            }
        }
    }

    void ChangeSuffixEntryText()
    {
        if (!string.IsNullOrEmpty(suffixEntry.Placeholder))
        {
            // Comparing first avoids assigning an identical string to the suffix entry's text
            // again.
            if (suffixEntry.Text != valueEntry.Text)
            {
                suffixEntry.Text = valueEntry.Text;
            }
        }
    }

    void ValueEntry_Focused(object sender, FocusEventArgs e)
    {
        try
        {
            EntryFocused?.Invoke(sender, e);
        }
        catch
        {
            throw;
        }
    }

    void ValueEntry_Unfocused(object sender, FocusEventArgs e)
    {
        try
        {
            EntryUnfocused?.Invoke(sender, e);
        }
        catch
        {
            throw;
        }
    }
    #endregion
}
