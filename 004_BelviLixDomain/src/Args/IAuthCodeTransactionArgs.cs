namespace BelviLix.Domain.Args
{
    /// <summary>
    /// A transaction entered with an authorization code already obtained (AuthCode, from ICustomerArgs).
    /// </summary>
    public interface IAuthCodeTransactionArgs : IBaseTransactionArgs
    {
    }
}
