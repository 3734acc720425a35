/*
 * Registers the settings screens' view models and a few related services with the Autofac
 * container when this module loads. Most view models go through the base class's Register helper
 * with no extra configuration. SettingsViewModel is kept once per lifetime scope tagged
 * "settings", so screens resolved inside one such scope get the same instance. The
 * additional-fields storage is registered straight on the builder as a single instance behind its
 * interface. The side menu dropdown view model is taken from _SideMenuDIResolver and also kept as
 * one instance.
 */
using Autofac;
using BelviLix.Mobile.Common.Modules;

namespace BelviLix
{
    public class SettingsModule : BaseModule
    {
        /// <summary>
        /// Serves as this module's ScopeTag, the tag a lifetime scope must carry for scope-matched
        /// registrations here.
        /// </summary>
        public const string Tag = "settings";
        public override string ScopeTag => Tag;

        protected override void Load(ContainerBuilder builder)
        {
            // Runs the base module's registrations before this module adds its own.
            base.Load(builder);
            
            // In Autofac, resolving SettingsViewModel needs an enclosing lifetime scope tagged
            // "settings"; without one the resolve throws.
            Register<SettingsViewModel>(builder.RegisterType<SettingsViewModel>(),
                e => e.InstancePerMatchingLifetimeScope(ScopeTag));
            
            Register<DisplaySettingsViewModel>(builder.RegisterType<DisplaySettingsViewModel>());
            Register<TransactionSettingsViewModel>(builder.RegisterType<TransactionSettingsViewModel>());
            Register<RecurringSettingsViewModel>(builder.RegisterType<RecurringSettingsViewModel>());
            Register<KeysSettingsViewModel>(builder.RegisterType<KeysSettingsViewModel>());
            Register<CreateKeyViewModel>(builder.RegisterType<CreateKeyViewModel>());
            Register<SendPaymentRequestSettingsViewModel>(builder.RegisterType<SendPaymentRequestSettingsViewModel>());
            Register<SendPaymentRequestTestEmailViewModel>(builder.RegisterType<SendPaymentRequestTestEmailViewModel>());
            Register<NewTransactionSettingsViewModel>(builder.RegisterType<NewTransactionSettingsViewModel>());
            Register<ReceiptsSettingsViewModel>(builder.RegisterType<ReceiptsSettingsViewModel>());
            Register<TipSettingsViewModel>(builder.RegisterType<TipSettingsViewModel>());
            Register<OtherNewTransactionSettingsViewModel>(builder.RegisterType<OtherNewTransactionSettingsViewModel>());
            Register<AdditionalFieldsSettingsViewModel>(builder.RegisterType<AdditionalFieldsSettingsViewModel>());
            // Bypasses Register and makes one instance for the whole container, so every consumer
            // asking for IAdditionalFieldsSettingsStorage shares it.
            builder.RegisterType<AppAdditionalFieldsSettingsStorage>().As<IAdditionalFieldsSettingsStorage>().SingleInstance();
            
            Register<UsersViewModel>(builder.RegisterType<UsersViewModel>());
            Register<UserFilterViewModel>(builder.RegisterType<UserFilterViewModel>());
            Register<UserFilterBubblesViewModel>(builder.RegisterType<UserFilterBubblesViewModel>());
            Register<CreateUserViewModel>(builder.RegisterType<CreateUserViewModel>());

            Register<CreatedUsersViewModel>(builder.RegisterType<CreatedUsersViewModel>());
            Register<SetupMFAViewModel>(builder.RegisterType<SetupMFAViewModel>());
            
            //side menu
            Register<SideMenuDBADropdownViewModel>(builder.Register(e => _SideMenuDIResolver.GetSideMenuDBADropdownViewModel),
                e => e.As<SideMenuDBADropdownViewModel>()
                    .SingleInstance());
        }
    }
}
