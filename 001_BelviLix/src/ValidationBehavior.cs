/*
 * A validation result and a behavior that hooks validation events onto a control. ValidControl
 * pairs a validity flag with an error message. It can be built only from inside its own class,
 * since its constructor and setters are private. ValidationBehavior exposes three bindable
 * settings: a map from names to functions that produce a ValidControl, the control property to
 * validate, and a property name. Attaching subscribes to binding-context changes and, for visual
 * elements, to focus and unfocus. Detaching removes the same subscriptions before calling the
 * base.
 */
using System;
using System.Collections.Generic;
using BelviLix.Mobile;
using Xamarin.Forms;

namespace BelviLix
{
    public partial class ValidControl
    {
        private bool _isValid;
        private string _errorMessage;

        /// <summary>
        /// Private setter: a result cannot be changed after it is constructed.
        /// </summary>
        public bool IsValid { get => _isValid; private set => _isValid = value; }
        public string ErrorMessage { get => _errorMessage; private set => _errorMessage = value; }

        /// <summary>
        /// Private, so results are created only by members of ValidControl, including its other
        /// partial parts.
        /// </summary>
        private ValidControl(bool isValid, string errorMessage)
        {
            IsValid = isValid;
            ErrorMessage = errorMessage;
        }
    }

    public class ValidationBehavior : Behavior
    {
        /// <summary>
        /// Values are functions, so each validity result is produced when it is called, not when it
        /// is stored.
        /// </summary>
        public static readonly BindableProperty ValidationStateProperty = BindableProperty.Create(nameof(ValidationState), typeof(Dictionary<string, Func<ValidControl>>), typeof(ValidationBehavior));
        public static readonly BindableProperty ControlPropertyForValidationProperty = BindableProperty.Create(nameof(ControlPropertyForValidation), typeof(BindableProperty), typeof(ValidationBehavior));
        /// <summary>
        /// One-way binding with a null default.
        /// </summary>
        public static readonly BindableProperty PropertyNameProperty = BindableProperty.Create(nameof(PropertyName), typeof(string), typeof(ValidationBehavior), default(string), BindingMode.OneWay);

        /// <summary>
        /// Setters only; values are read back through the bindable properties.
        /// </summary>
        public Dictionary<string, Func<ValidControl>> ValidationState { set => SetValue(ValidationStateProperty, value); }
        public BindableProperty ControlPropertyForValidation { set => SetValue(ControlPropertyForValidationProperty, value); }
        public string PropertyName { set => SetValue(PropertyNameProperty, value); }

        protected override void OnAttachedTo(BindableObject bindable)
        {
            // Base runs first, then the behavior subscribes to events.
            base.OnAttachedTo(bindable);

            bindable.BindingContextChanged += Bindable_BindingContextChanged;

            // Bindables that are not VisualElements get only the binding-context subscription.
            if (bindable is VisualElement element)
            {
                element.Focused += Element_Focused;
                element.Unfocused += Element_Unfocused;
            }
        }

        private void Bindable_BindingContextChanged(object sender, EventArgs e)
        {
        }

        protected override void OnDetachingFrom(BindableObject bindable)
        {
            // Unsubscribes in the same shape as OnAttachedTo, so every handler added there is
            // removed here.
            bindable.BindingContextChanged -= Bindable_BindingContextChanged;

            if (bindable is VisualElement element)
            {
                element.Focused -= Element_Focused;
                element.Unfocused -= Element_Unfocused;
            }

            // Base is called last, the reverse of attach order.
            base.OnDetachingFrom(bindable);
        }

        private void Element_Unfocused(object sender, FocusEventArgs e)
        {
        }

        private void Element_Focused(object sender, FocusEventArgs e)
        {
        }
    }
}
