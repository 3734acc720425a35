/*
 * Runs a view model command whenever a Switch is toggled, passing the new on/off value. A Command
 * assigned directly is kept. Otherwise, on each binding context change, the context must implement
 * ICommandable. The command is then looked up in its Commands using the key an
 * IsToggledDelegateProvider builds from the context's type name.
 */
using System.Windows.Input;

namespace BelviLix
{
    public class SwitchBehavior : Behavior<Switch>
    {
        /// <summary>
        /// Kept so that detaching unhooks the same Switch it attached to.
        /// </summary>
        private Switch Bindable { get; set; }
        private IsToggledDelegateProvider DelegateProvider { get; set; }

        protected override void OnAttachedTo(Switch bindable)
        {
            base.OnAttachedTo(bindable);
            Bindable = bindable;
            Bindable.Toggled += OnSwitchToggled;
            Bindable.BindingContextChanged += OnBindingContextChanged;
        }
        protected override void OnDetachingFrom(Switch bindable)
        {
            base.OnDetachingFrom(bindable);
            Bindable.Toggled -= OnSwitchToggled;
            Bindable.BindingContextChanged -= OnBindingContextChanged;
            Bindable = null;
        }
        private void OnBindingContextChanged(Object sender, EventArgs e)
        {
            var switchz = sender as Switch;
            // An assigned Command is never replaced by later binding context changes.
            if (Command != null)
            {
                return;
            }

            // A null or non-ICommandable context throws, including a context reset to null while
            // Command is still unset.
            if (switchz.BindingContext == null || !(switchz.BindingContext is ICommandable))
            {
                throw new InvalidCastException("There is no Command found for the Switch to execute, Please check the binding Context");
            }

            var model = switchz.BindingContext as ICommandable;

            DelegateProvider = new IsToggledDelegateProvider(switchz.BindingContext.GetType().Name);

            Command = model.Commands[DelegateProvider.IsToggledDelegate];

        }
        private void OnSwitchToggled(Object sender, ToggledEventArgs e)
        {
            Command.Execute(e.Value);
        }

        public ICommand Command { set; private get; }
    }
}
