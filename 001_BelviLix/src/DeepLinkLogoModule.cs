/*
 * Autofac module tagged with the deep-link logo scope that registers no types.
 */
using Autofac;
using BelviLix.Mobile.Common.Modules;

namespace BelviLix;

public class DeepLinkLogoModule : BaseModule
{

    public override string ScopeTag => ModuleScopes.DeepLinkLogo;

    protected override void Load(ContainerBuilder builder)
    {
        
    }
}
