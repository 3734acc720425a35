/*
 * Registers the deep-link error view model with Autofac through the base helper, under the
 * deep-link error scope tag.
 */
using Autofac;
using BelviLix.Mobile.Common.Modules;

namespace BelviLix;

public class DeepLinkErrorModule : BaseModule
{

    public override string ScopeTag => ModuleScopes.DeepLinkError;

    protected override void Load(ContainerBuilder builder)
    {
        Register(builder.RegisterType<DeepLinkErrorViewModel>());
    }
}
