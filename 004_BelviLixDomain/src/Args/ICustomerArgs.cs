/*
 * Customer id, auth code, user name and a client-IP flag for a request.
 */
namespace BelviLix.Domain.Args
{
    public interface ICustomerArgs
    {
        string CustomerId { get; set; }
        string AuthCode { get; set; }
        bool UseClientIp { get; set; }
        string UserName { get; set; }
    }
}
