/*
 * A shell renderer subclass that adds nothing beyond an empty constructor.
 */
using Microsoft.Maui.Controls.Handlers.Compatibility;

namespace BelviLix.Mobile.iOS.SDK.Renderers
{
    public class AppShellHandler : ShellRenderer
    {
        public AppShellHandler()
        {
        }
    }
}
