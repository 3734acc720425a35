using Autofac;
using BelviLix.Domain;

namespace BelviLix
{
    /// <summary>
    /// The signed-in user, as the device records stamp who made and changed them.
    /// </summary>
    public static class CKSettings
    {
        public static string ActiveUsername => DIContainer.Instance.Resolve<IUserService>().GetPersistedUserEmail();
    }
}
