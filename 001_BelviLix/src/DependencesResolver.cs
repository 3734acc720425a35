using System;
using Autofac;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// Services for code that has none injected.
    /// </summary>
    public static class DependencesResolver
    {
        public static IAuthenticationService AuthenticationService => DIContainer.Instance.Resolve<IAuthenticationService>();

        /// <summary>
        /// Whether the signed-in user's permissions (IPermissionViewModel) open the screen the
        /// resource names (a PermissionType); false where no permissions are kept.
        /// </summary>
        public static bool HasPermission(this IAuthenticationService authenticationService, string resource)
            => Enum.TryParse(resource, out PermissionType type)
               && DIContainer.Instance.TryResolve(out IPermissionViewModel permissions)
               && permissions.HasAccessTo(type);
    }
}
