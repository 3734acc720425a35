/*
 * A View-based picker whose item source, selected item and selected/unselected text colors are
 * write-only properties that ignore their values. The constructor is empty and kept from being
 * inlined.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace BelviLix;

public class CKObservablePicker : View
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CKObservablePicker()
    {

    }

    /// <summary>
    /// Because the type is ObservableCollection&lt;object&gt;, only that collection or a subclass
    /// of it can be assigned here, unlike the IList&lt;string&gt; that CKPicker takes.
    /// </summary>
    public ObservableCollection<object> ItemsSource
    {
#pragma warning disable S1144, AV1311
        set { }
#pragma warning restore S1144, AV1311
    }

    public object SelectedItem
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
