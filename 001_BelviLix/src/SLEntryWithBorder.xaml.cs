/*
 * Bordered text entry with a floating placeholder, optional left and right icons, an error row and
 * a tooltip icon. Its visual state is the BindingContext of gridWithEntryAndIcons, chosen from the
 * SLEntryBehaviors contexts by three inputs: whether error text is set, focus, and whether the
 * text is blank. The ErrorText setter and the entry's focus handlers pick that context by the same
 * rules, with the error checked first, and also decide whether the placeholder is shown small
 * through IsToLeftSize. The icon setters adjust the entry's margin and horizontal stretching to
 * make room for the icons.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace BelviLix;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SLEntryWithBorder : ContentView, IInputViewBehaviorHandler, IValidationBehaviorHandler, IErrorControl
{
    #region Events
    public event EventHandler ClearErrorText;
    public event EventHandler ValidateState;
    #endregion

    #region Public properties
    public string Placeholder { set => this.placeholderSizableLabel.Text = value; }
    public Color PlaceholderColor { set => this.placeholderSizableLabel.TextColor = value; }
    public double PlaceholderFontSize { set => this.placeholderSizableLabel.OriginFontSize = value; }
    public string PlaceholderFont { set => this.placeholderSizableLabel.FontStyleKey = value; }
    public string SecondaryPlaceholder { set => this.secondaryPlaceholderSizableLabel.Text = value; }

    public string Text
    {
        set
        {
            this.entryField.Text = value;
            // Re-evaluated on every text write, so text set from code also moves the placeholder.
            this.placeholderSizableLabel.IsToLeftSize = this.ShouldBePlaceholderSmall;
        }
    }

    public Color TextColor { set => this.entryField.TextColor = value; }
    public double FontSize { set => this.entryField.FontSize = value; }
    public string FontFamily { set => this.entryField.FontFamily = value; }

    public string ErrorText
    {
        set
        {
            // Row 1 holds the error label. It takes star height while an error exists and
            // collapses to zero height otherwise.
            this.mainGrid.RowDefinitions[1].Height = value is not null ? GridLength.Star : new GridLength(0,GridUnitType.Absolute);

            this.errorIndicatorLabel.Text = value;
            this.errorIndicatorLabel.IsVisible = value is not null;

            if (value is not null)
            {
                // An error always forces the small placeholder and the error context, regardless
                // of focus or text.
                this.placeholderSizableLabel.IsToLeftSize = true;

                this.gridWithEntryAndIcons.BindingContext = SLEntryBehaviors.NoneWithErrorContext;
            }
            else if (this.IsFocused)
            {
                this.gridWithEntryAndIcons.BindingContext = SLEntryBehaviors.FocusedEmptyContext;
            }
            else
            {
                // Whitespace-only text counts as empty. For example, "  " gives the empty context
                // and a full-size placeholder.
                var isEmpty = string.IsNullOrWhiteSpace(this.entryField.Text);

                this.gridWithEntryAndIcons.BindingContext = isEmpty
                    ? SLEntryBehaviors.NoneEmptyContext
                    : SLEntryBehaviors.FocusedFilledContext;

                this.placeholderSizableLabel.IsToLeftSize = isEmpty == false;
            }
        }
    }

    public Keyboard Keyboard { set => this.entryField.Keyboard = value; }
    public Boolean IsRequired { set => this.IsRequiredBackingField = value; }
    public Boolean IsReadOnly { set => this.entryField.IsReadOnly = value; }
    public Command<TextChangedEventArgs> TextChangedCommand { set => this.TextChangedCommandBackingField = value; }

    public string LeftIcon
    {
        set
        {
            this.leftIcon.IsVisible = value is not null;

            this.leftIcon.Source = value;

            // Called after IsVisible is set, because the margin choice reads that visibility.
            this.OnLeftIconChanged();
        }
    }

    public Color LeftIconColor { set => this.leftIcon.Color = value; }

    public string RightIcon
    {
        set
        {
            this.rightIcon.IsVisible = value is not null;

            this.rightIcon.Source = value;

            this.OnRightIconChanged();
        }
    }

    public Color RightIconColor { set => this.rightIcon.Color = value; }

    public string TooltipMessageText { set => this.TooltipMessageTextBackingField = value; }

    public TooltipMessageFrame TooltipMessageFrame { set => this.TooltipMessageFrameBackingField = value; }
    #endregion

    public SLEntryWithBorder()
    {
        this.InitializeComponent();
    }

    #region Private event handlers
    private void EntryField_Focused(object sender, FocusEventArgs e)
    {
        // While an error is shown, focusing keeps the error context instead of switching to the
        // focused look.
        if (this.errorIndicatorLabel.Text is not null)
        {
            this.gridWithEntryAndIcons.BindingContext = SLEntryBehaviors.NoneWithErrorContext;

            return;
        }

        this.gridWithEntryAndIcons.BindingContext = SLEntryBehaviors.FocusedEmptyContext;
    }

    /// <summary>
    /// Unfocus mirrors focus: the error wins, and otherwise the context follows whether the text is
    /// blank.
    /// </summary>
    private void EntryField_Unfocused(object sender, FocusEventArgs e)
    {
        if (this.errorIndicatorLabel.Text is not null)
        {
            this.gridWithEntryAndIcons.BindingContext = SLEntryBehaviors.NoneWithErrorContext;

            return;
        }

        var isEmpty = string.IsNullOrWhiteSpace(this.entryField.Text);

        this.gridWithEntryAndIcons.BindingContext = isEmpty
            ? SLEntryBehaviors.NoneEmptyContext
            : SLEntryBehaviors.FocusedFilledContext;

        // Only the empty case resets the placeholder; filled text leaves IsToLeftSize as it was.
        if (isEmpty)
        {
            this.placeholderSizableLabel.IsToLeftSize = false;
        }
    }
    #endregion

    #region Protected methods
    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        switch (propertyName)
        {
            case nameof(this.BorderColor):
                this.SetStyle();
                break;

            // These cases repeat the icon layout step when a change notification with these names
            // arrives; the icon setters already call it directly.
            case nameof(this.LeftIcon):
                this.OnLeftIconChanged();
                break;

            case nameof(this.RightIcon):
                this.OnRightIconChanged();
                break;

            case nameof(this.TooltipMessageText):
                this.TrySetTooltipToPlaceholderLayout();
                break;

            case nameof(this.TooltipMessageFrame):
                this.TrySetPlaceholderLayoutVisibility();
                break;
        }
    }
    #endregion

    #region Methods to set style
    private void SetStyle()
    {
    }
    #endregion

    #region Methods to hide/show icons and change its color

    private void OnLeftIconChanged()
    {
        if (this.leftIcon.IsVisible)
        {
            // With a left icon, the entry uses the icon-specific left margin. The right margin is
            // the same in both cases.
            this.entryField.Margin = new Thickness(SLEntryBehaviors.BorderLeftIconEntryMargin, 0, SLEntryBehaviors.BorderEntryRightMargin, 0);
        }
        else
        {
            this.entryField.Margin = new Thickness(SLEntryBehaviors.BorderEntryLeftMargin, 0, SLEntryBehaviors.BorderEntryRightMargin, 0);
        }
    }

    private void OnRightIconChanged()
    {
        if (this.rightIcon.IsVisible)
        {
            // With a right icon, the entry aligns to the start instead of filling the row.
            this.entryField.HorizontalOptions = LayoutOptions.Start;
        }
        else
        {
            this.entryField.HorizontalOptions = LayoutOptions.Fill;
        }
    }
    #endregion

    #region Methods to show/hide tooltip icon
    private void TrySetTooltipToPlaceholderLayout()
    {
        this.tooltipIcon.Command = new Command(() =>
        {
            // The text is read at tap time, not when the command is built, so later changes to
            // TooltipMessageText show without reinstalling the command.
            var tooltipMessageText = this.TooltipMessageTextBackingField;

            // With no message, tapping does nothing.
            if (tooltipMessageText is not null)
            {
                // The alert has an empty title, the message as its body and the shared OK text on
                // its button.
                Microsoft.Maui.Controls.Application.Current!.MainPage!.DisplayAlert(string.Empty, tooltipMessageText, Constants.Popups.OkText);
            }
        });
    }

    private void TrySetPlaceholderLayoutVisibility()
    {
    }
    #endregion
}
