using System.Threading.Tasks;
using BelviLix.Domain.Models;

namespace BelviLix.ExternalSDK
{
    /// <summary>
    /// Under an outside integration every screen is open, the user is a plain user and key details
    /// change nothing.
    /// </summary>
    public partial class SDKPermissionsViewModel
    {
        public bool HasAccessTo(PermissionType type) => true;

        public bool IsHigherUserRole() => false;

        public Task UpdatePermissions(KeyDetails newPermissions) => Task.CompletedTask;
    }
}
