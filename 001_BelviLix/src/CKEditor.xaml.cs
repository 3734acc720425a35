namespace BelviLix;

public class CKEditor : Editor
{
    public Color CursorColor
    {
        set
        {
            var oldControlHandler = Handler;

            Handler = null;

            Handler = oldControlHandler;
        }
    }

    static CKEditor()
    {

    }
}
