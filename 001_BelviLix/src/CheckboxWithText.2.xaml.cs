/*
 * Checkbox-and-label grid: the text styling setters write to LabelText, while the colour, command,
 * state and corner radius setters each replace BindingContext, so the XAML bindings see whichever
 * was assigned last.
 */
namespace BelviLix;

public partial class CheckboxWithText : CKGrid
{
    public bool BooleanTrigger { set => BindingContext = value; }
    public string CheckboxMessage { set => LabelText.Text = value; }
    public Color CheckedBackgroundColor { set => BindingContext = value; }
    public Color UncheckedBackgroundColor { set => BindingContext = value; }
    public Color CheckedBorderColor { set => BindingContext = value; }
    public Color UncheckedBorderColor { set => BindingContext = value; }
    /// <summary>
    /// new hides the same-named CKGrid members only when the caller holds a CheckboxWithText
    /// reference.
    /// </summary>
    public new Command ToggleCommand { set => BindingContext = value; }
    public new Color TextColor { set => LabelText.TextColor = value; }
    public new double FontSize { set => LabelText.FontSize = value; }
    public new string FontFamily { set => LabelText.FontFamily = value; }
    public float CheckboxCornerRadius { set => BindingContext = value; }

    public CheckboxWithText()
    {
        InitializeComponent();
    }
}
