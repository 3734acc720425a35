/*
 * A View-based picker taking a list of strings, a nullable selected string and two text colors,
 * all through write-only properties that ignore their values.
 */
using System.Collections.Generic;

namespace BelviLix;

public class CKPicker : View
{
    public CKPicker()
    {
    }

    public IList<string> ItemsSource
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    /// <summary>
    /// The type is declared nullable, so null can be assigned without a nullable warning.
    /// </summary>
    public string? SelectedItem
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public Color SelectedItemTextColor
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public Color UnselectedItemTextColor
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }
}
