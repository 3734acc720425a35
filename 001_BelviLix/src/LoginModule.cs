/*
 * Registers the view models of the log-in, code confirmation, forgotten-password and registration
 * screens with Autofac, each passed through the base module's Register helper, under the log-in
 * scope tag.
 */
using Autofac;
using BelviLix.Mobile.Common.Modules;

namespace BelviLix
{
    /// <summary>
    /// Autofac module for the log-in screen, scoped under the "login" tag.
    /// </summary>
    public class LoginModule : BaseModule
    {
        public override string ScopeTag => ModuleScopes.Login;

        protected override void Load(ContainerBuilder builder)
        {
            // The base module loads before the screen registrations.
            base.Load(builder);

            // Each view model is registered by its concrete type, so a new log-in screen needs its
            // own line here.
            Register<LoginViewModel>(builder.RegisterType<LoginViewModel>());
            Register<ConfirmCodeViewModel>(builder.RegisterType<ConfirmCodeViewModel>());
            Register<ForgotPasswordViewModel>(builder.RegisterType<ForgotPasswordViewModel>());
            Register<ForgotPasswordInputViewModel>(builder.RegisterType<ForgotPasswordInputViewModel>());
            Register<ForgotPasswordConfirmViewModel>(builder.RegisterType<ForgotPasswordConfirmViewModel>());
            Register<RegistrationViewModel>(builder.RegisterType<RegistrationViewModel>());
            Register<ConfirmRegistrationViewModel>(builder.RegisterType<ConfirmRegistrationViewModel>());
        }
    }
}
