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
            base.Load(builder);

            Register<LoginViewModel>(builder.RegisterType<LoginViewModel>());
        }
    }
}
