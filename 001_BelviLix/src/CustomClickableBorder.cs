/*
 * Passes each React call to the assigned reactivity handler. Nothing happens when no handler is
 * set, and the handler can only be written.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace BelviLix;

public partial class CustomClickableBorder : ClickableBorder, ICustomClickableReacter
{
    #region Public members
    public ReactivityHandlerDelegate? ReactivityHandler { set => this.ReactivityHandlerBackingField = value; }

    public void React(bool addReactivity) => this.ReactivityHandlerBackingField?.Invoke(addReactivity);
    #endregion
}
