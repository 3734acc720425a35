/*
 * Runs Command with the switch's new state on each toggle, when CanExecute accepts that state. It
 * also keeps the attached Switch so that its BindingContext can be copied into DelegateProvider
 * when the binding context changes.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace BelviLix
{
    public class SwitchBehavior : Behavior<Switch>
    {
        /// <summary>
        /// A plain property, not a BindableProperty, so it cannot be the target of a binding.
        /// </summary>
        public ICommand Command { get; set; }
        private Switch Bindable { get; set; }
        private IsToggledDelegateProvider DelegateProvider { get; set; }

        protected override void OnAttachedTo(Switch bindable)
        {
            Bindable = bindable;
            // This is the behaviour's own BindingContextChanged, not the switch's; the handler
            // then copies the switch's context.
            BindingContextChanged += OnBindingContextChanged;
            bindable.Toggled += OnSwitchToggled;

            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(Switch bindable)
        {
            BindingContextChanged -= OnBindingContextChanged;
            bindable.Toggled -= OnSwitchToggled;

            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            // DelegateProvider is never assigned in this class, so it is only updated when it
            // has been set before the binding context changes.
            if (DelegateProvider != null)
                DelegateProvider.IsToggledBindingContext = Bindable.BindingContext;
        }

        private void OnSwitchToggled(object sender, ToggledEventArgs e)
        {
            if (Command != null && Command.CanExecute(e.Value))
                Command.Execute(e.Value);
        }
    }
}
