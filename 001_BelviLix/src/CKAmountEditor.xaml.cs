/*
 * Editor subclass with a cursor color that reattaches the handler on every set, and a nullable
 * soft-input flag that notifies only on change.
 */
namespace BelviLix;
public class CKAmountEditor : Editor
{
    public Color CursorColor
    {
        get;
        set
        {
            field = value;

            var oldControlHandler = Handler;

            // Dropping and restoring the handler reconnects it, so its property mapping runs again
            // with the new color; with no handler, both assignments change nothing.
            Handler = null;

            Handler = oldControlHandler;
        }
    }

    public bool? ShowSoftInputOnFocus
    {
        get;
        set
        {
            if (ShowSoftInputOnFocus == value)
            {
                return;
            }

            OnPropertyChanging();
            field = value;
            OnPropertyChanged();
        }
    }

    static CKAmountEditor()
    {

    }
}
