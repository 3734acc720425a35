/*
 * A ContentView-based selector with write-only text, placeholder, title-font, underline, command
 * and disabled-color properties that ignore their values. A private CachedBackgroundColor setter
 * ignores its value too. Unlike CKSelector, it does not derive from CKFrame. Its children come
 * from markup through InitializeComponent, and its property-change override only forwards to
 * ContentView.
 */
using System.Runtime.CompilerServices;

namespace BelviLix;

public partial class CKSelector2 : ContentView
{
    public string Text
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    /// <summary>
    /// Text and placeholder each have their own color, font size and font family setters, so
    /// callers can set them separately, though every one of them discards the value.
    /// </summary>
    public Color TextColor
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public double TextFontSize
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public string TextFontFamily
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

    public Color PlaceholderColor
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public double PlaceholderFontSize
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public string PlaceholderFontFamily
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public double TitleFontSize
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public bool DrawUnderline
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

    public Color UnderlineColor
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

    /// <summary>
    /// Being private, this property can be assigned only from inside this class.
    /// </summary>
    private Color CachedBackgroundColor
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public CKSelector2()
    {
        InitializeComponent();
    }

    /// <summary>
    /// CallerMemberName fills in the caller's name when propertyName is omitted, and the value goes
    /// unchanged to ContentView.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
    }
}
