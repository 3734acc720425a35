/*
 * Contract for asynchronously applying a new KeyDetails set of permissions.
 */
using System.Threading.Tasks;
using BelviLix.Domain.Models;

namespace BelviLix.Domain
{
    public interface IPermissionHandler
    {
        Task UpdatePermissions(KeyDetails newPermissions);
    }
}
