/*
 * Holds the email address and role for a user to be created; the constructor sets both.
 */
namespace BelviLix.Domain.Models
{
    public class CreateUser
    {
        public string Email { get; set; }
        public RoleType Role { get; set; }
        public CreateUser(string email, RoleType role)
        {
            Email = email;
            Role = role;
        }
    }
}
