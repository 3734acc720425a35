/*
 * Keeps notifications and a declined-transaction flag on the device, and fetches notifications and
 * the count of new ones.
 */
using BelviLix.Mobile.Data.Dto;
using BelviLix.Domain.Models;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public interface INotificationService
    {
        Task<bool> PersistInternalNotifications(InternalNotifications notifications);

        Task<bool> ClearInternalNotifications();

        InternalNotifications GetInternalNotifications();

        Task<InternalNotifications> GetNotifications();

        Task<bool> PersistShowedDecliendTransaction(bool showedDeclinedTransaction);

        /// <summary>
        /// Returns bool?, so null stands apart from a stored false.
        /// </summary>
        bool? GetShowedDecliendTransaction();

        Task<int> GetNumberOfNewNotification();
    }
}
