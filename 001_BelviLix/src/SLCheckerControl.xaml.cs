/*
 * Check-box or radio control built on the XAML parts textLabel, mainImage and
 * messageAndTooltipLayout. Each setter skips unchanged values, raises change notifications and
 * then pushes the value straight into those parts. A tap flips BooleanTrigger, which redraws glyph
 * and tint, and then runs ToggleCommand; without a runnable command a tap changes nothing. The
 * tooltip properties rebuild the layout around textLabel, and LimitTextToOneLine switches its
 * wrapping.
 */
using System.Runtime.CompilerServices;

namespace BelviLix;

public partial class SLCheckerControl : ContentView
{
    public SLCheckerControl()
    {
        InitializeComponent();
    }

    public string Text
    {
        get;
        set
        {
            if (Text == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();

            textLabel.Text = value;
        }
    }

    public Color TextColor
    {
        get;
        set
        {
            if (TextColor == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();

            textLabel.TextColor = value;
        }
    }

    public bool BooleanTrigger
    {
        get;
        set
        {
            if (BooleanTrigger == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();

            // Radio always shows the circle glyph, whatever the value. A check box shows
            // CheckSquare when true and Square when false. The tint follows the value for both
            // types.
            mainImage.Glyph = CheckerType == CheckerType.Radio ? IconFontConstants.Circle :
                value ? IconFontConstants.CheckSquare : IconFontConstants.Square;
            mainImage.TintColor = value ? Color.FromArgb(ColorConstants.Color2395AB) : 
                Color.FromArgb(ColorConstants.ColorDEE3F8);
        }
    }

    public CheckerType CheckerType
    {
        get;
        set
        {
            if (CheckerType == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();

            // Sets the unchecked glyph without looking at BooleanTrigger or touching the tint.
            // Setting CheckerType after a true BooleanTrigger therefore leaves a check box showing
            // Square in the checked tint.
            switch (value)
            {
                case CheckerType.CheckBox:
                    mainImage.Glyph = IconFontConstants.Square;
                    break;
                case CheckerType.Radio:
                    mainImage.Glyph = IconFontConstants.Circle;
                    break;
            }
        }
    }

    public Command? ToggleCommand
    {
        get;
        set
        {
            if (ToggleCommand == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public object? ToggleCommandParameter
    {
        get;
        set
        {
            if (ToggleCommandParameter == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    public bool IsCheckerVisible
    {
        get;
        set
        {
            if (IsCheckerVisible == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();

            mainImage.IsVisible = value;
        }
    }

    public string TooltipMessageText
    {
        get;
        set
        {
            if (TooltipMessageText == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();

            // Both tooltip setters rebuild the layout, so setting text and frame builds it twice,
            // each time with a new ToolTipMsgControl.
            TrySetTooltip();
        }
    }

    public TooltipMessageFrame TooltipMessageFrame
    {
        get;
        set
        {
            if (TooltipMessageFrame == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();

            TrySetTooltip();
        }
    }

    public bool LimitTextToOneLine
    {
        get;
        set
        {
            if (LimitTextToOneLine == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();

            SetTextMessageLimitToOneLine();
        }
    }

    private void TapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
    {
        // Toggles only when ToggleCommand exists and CanExecute allows the parameter.
        // BooleanTrigger flips before Execute, so the command runs with the new state already
        // shown. A CheckerType outside the two cases skips the flip but still executes.
        if(ToggleCommand is null || !ToggleCommand.CanExecute(ToggleCommandParameter))
        {
            return;
        }

        switch (CheckerType)
        {
            case CheckerType.CheckBox:
                BooleanTrigger = !BooleanTrigger;
                break;
            case CheckerType.Radio:
                BooleanTrigger = !BooleanTrigger;
                break;
        }

        ToggleCommand.Execute(ToggleCommandParameter);
    }

    /// <summary>
    /// Only forwards to the base; [CallerMemberName] lets the setters' bare OnPropertyChanged()
    /// calls pass their own property name.
    /// </summary>
    protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
    }

    void SetTextMessageLimitToOneLine()
    {
        // True gives one line truncated at the tail. False gives word wrap, with int.MaxValue as
        // an effectively unlimited line count.
        if (LimitTextToOneLine)
        {
            textLabel.LineBreakMode = LineBreakMode.TailTruncation;
            textLabel.MaxLines = 1;
        }
        else
        {
            textLabel.LineBreakMode = LineBreakMode.WordWrap;
            textLabel.MaxLines = int.MaxValue;
        }
    }

    void TrySetTooltip()
    {
        // Clearing also detaches textLabel. Left places a new tooltip before the label and Right
        // places it after. Any other frame value leaves the layout empty, textLabel included.
        messageAndTooltipLayout.Children.Clear();

        switch (TooltipMessageFrame)
        {
            case BelviLix.TooltipMessageFrame.Left:
                messageAndTooltipLayout.Add(new ToolTipMsgControl
                {
                    Message = TooltipMessageText,
                });
                messageAndTooltipLayout.Add(textLabel);
                break;

            case BelviLix.TooltipMessageFrame.Right:
                messageAndTooltipLayout.Add(textLabel);
                messageAndTooltipLayout.Add(new ToolTipMsgControl
                {
                    Message = TooltipMessageText,
                });
                break;
        }

    }
}
