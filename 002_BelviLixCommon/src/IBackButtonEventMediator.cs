/*
 * Event source that BackButtonSubscriber looks up through DependencyService on Android.
 */
using System;

namespace BelviLix.Common
{
    public interface IBackButtonEventMediator
    {
        event Action OnMediateBackButtonEvent;
    }
}
