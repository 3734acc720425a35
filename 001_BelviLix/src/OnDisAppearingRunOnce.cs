using System;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace BelviLix
{
    /// <summary>
    /// Wraps an Action to ensure it will run once and no more when the
    /// container Control is both Disappearing and Appearing.
    /// </summary>
    [Obsolete("Removed in Jira 1006")]
    public class OnDisAppearingRunOnce
    {
        /// <summary>
        /// Per instance flag; once set it is never cleared, so the action never runs twice.
        /// </summary>
        private bool ranOnce = false;
        private readonly Action action;
        private Action Action { [MethodImpl(MethodImplOptions.NoInlining)] get => action; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OnDisAppearingRunOnce(Action action)
        {
            this.action = action;
        }

        /// <summary>
        /// Executes action once
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute()
        {
            // Not synchronised, so concurrent calls could both see false and run the action twice.
            if (!ranOnce)
            {
                action();
                // Set after the call, so if the action throws it stays false and the next call
                // tries again.
                ranOnce = true;
            }
        }
    }
}
