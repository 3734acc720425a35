using System.Collections.Generic;
using System.Threading.Tasks;
namespace BelviLix.Domain
{
    /// <summary>
    /// Records which users have created a transaction with a card reader.
    /// </summary>
    public interface IDefaultNewTransactionScreenService
    {
        Task AddUser();

        Task<IList<string>> GetUsers();

        Task<bool> IsUserCreatedTransactionWithCardReader();

        /// <summary>
        /// Whether the keyed form opens on the check (else the card).
        /// </summary>
        bool ManualNewTransactionDefaultScreenIsCheck { get; set; }
    }
}
