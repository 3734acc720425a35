/*
 * Relays Android back-button notifications. Start gets the platform mediator once through
 * DependencyService and subscribes to it. The mediator's event then re-raises
 * OnProvideBackButtonEvent. Stop unsubscribes, so a later Start can attach again.
 */
using System;
using Xamarin.Forms;

namespace BelviLix.Common
{
    public class BackButtonSubscriber : IBackButtonEventSubscriber, IBackButtonEventProvider
    {
        private IBackButtonEventMediator backButtonEventMediator;
        /// <summary>
        /// Stops the handler from being attached twice when Start is called more than once.
        /// </summary>
        private bool subscribed;

        public BackButtonSubscriber()
        {
        }

        public event Action OnProvideBackButtonEvent;

        void OnMediateBackButtonEvent_Handler()
        {
            OnProvideBackButtonEvent?.Invoke();
        }

        public void Start()
        {
            // On other platforms Start does nothing, so the provider event never fires there.
            if (Device.RuntimePlatform == Device.Android)
            {
                if (backButtonEventMediator == null)
                {
                    backButtonEventMediator = DependencyService.Get<IBackButtonEventMediator>();
                }

                if (!subscribed)
                {
                    subscribed = true;

                    backButtonEventMediator.OnMediateBackButtonEvent += OnMediateBackButtonEvent_Handler;
                }
            }
        }

        /// <summary>
        /// Before any Start on Android the mediator is null, so Stop does nothing.
        /// </summary>
        public void Stop()
        {
            if (backButtonEventMediator != null)
            {
                backButtonEventMediator.OnMediateBackButtonEvent -= OnMediateBackButtonEvent_Handler;
                subscribed = false;
            }
        }
    }
}
