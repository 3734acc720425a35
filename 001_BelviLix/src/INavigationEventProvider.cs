/*
 * Raised with the page that is about to be pushed or popped.
 */
using System;
using Xamarin.Forms;

namespace BelviLix
{
    public interface INavigationEventProvider
    {
        event Action<Page> OnBeforePush;
        event Action<Page> OnBeforePop;
    }
}
