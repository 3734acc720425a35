/*
 * A content provider that also raises events when its page appears and disappears.
 */
using System;

namespace BelviLix
{
    public interface ILifecycleAwareContentProvider
        : IContentProvider
	{
        event Action OnAppearingEvent;
        event Action OnDisappearingEvent;
    }
}
