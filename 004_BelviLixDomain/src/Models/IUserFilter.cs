/*
 * Filters users by e-mail and a set of role types.
 */
using System.Collections.Generic;

namespace BelviLix.Domain.Models
{
    public interface IUserFilter
    {
        string Email { get; set; }
        IEnumerable<RoleType> RoleTypes { get; set; }
    }
}
