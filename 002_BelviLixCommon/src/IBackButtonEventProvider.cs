/*
 * Event that BackButtonSubscriber raises whenever its mediator raises its own.
 */
using System;

namespace BelviLix.Common
{
    public interface IBackButtonEventProvider
    {
        event Action OnProvideBackButtonEvent;
    }
}
