/*
 * A CKFrame-based selector whose text, placeholder, icon, underline, command and disabled-color
 * properties are write-only and ignore their values. Its children come from markup through
 * InitializeComponent. The property-change override only forwards to CKFrame, and the tap handler
 * has an empty body. ClickCommand is never stored, so nothing here can run it when the control is
 * tapped.
 */
using System.Runtime.CompilerServices;

namespace BelviLix;

public partial class CKSelector : CKFrame
{
    public string Text
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }
    public string Placeholder
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public bool IsPlaceholderVisible
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public string Icon
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public Color IconColor
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public double IconHeight
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public double IconWidth
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    /// <summary>
    /// DrawUnderline, UnderlineColor and UnderlineSpacing share their names with CKLabel's
    /// underline properties and likewise ignore what is assigned.
    /// </summary>
    public bool DrawUnderline
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public Color UnderlineColor
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public double UnderlineSpacing
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public Command ClickCommand
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public Color BackgroundColorDisabled
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public string SecondPlaceholder
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public CKSelector()
    {
        InitializeComponent();
    }

    /// <summary>
    /// CallerMemberName supplies the changed property's name when it is omitted. The override
    /// passes that name straight to CKFrame, so change notification is unaltered.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
    }
}
