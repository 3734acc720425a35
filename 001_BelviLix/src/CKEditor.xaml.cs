/*
 * Editor subclass whose cursor color setter drops and reattaches the handler so its mapping runs
 * again.
 */
namespace BelviLix;

public class CKEditor : Editor
{
    private Color cursorColor;

    public Color CursorColor
    {
        get => cursorColor;
        set
        {
            cursorColor = value;

            var oldControlHandler = Handler;

            Handler = null;

            Handler = oldControlHandler;
        }
    }

    static CKEditor()
    {

    }
}
