/*
 * Carries an email and a set of role types as an IUserFilter.
 */
using System.Collections.Generic;

namespace BelviLix.Domain.Models
{
    public class UserFilter : IUserFilter
    {
        public string Email { get; set; }
        public IEnumerable<RoleType> RoleTypes { get; set; }
    }
}
