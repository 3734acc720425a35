/*
 * A Label subclass with write-only inset and underline properties that ignore their values. It
 * also has a property-change override that only forwards to Label, and two private methods with
 * empty bodies.
 */
using System.Runtime.CompilerServices;

namespace BelviLix;

public class CKLabel : Label
{
    public double TextRightInset
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public double UnderlineWidth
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

    public CKLabel()
    {
    }

    /// <summary>
    /// CallerMemberName fills propertyName with the calling member's name when it is omitted. The
    /// value is passed on unchanged, so change notification behaves as in Label.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
    }

    // Helps GestureRecognizers work for Spans in Android
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Android_TryAddTapGestureRecognizerForSpan()
    {
    }

    /// <summary>
    /// Its parameters match the handler shape for TappedEventArgs, so it can be attached to a tap
    /// gesture's Tapped event; its body does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DoNothing(object sender, TappedEventArgs e)
    {
    }
}
