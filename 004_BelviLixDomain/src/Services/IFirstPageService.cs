/*
 * Saves, clears and reads the screen to open first; the read is synchronous while the writes are
 * awaited.
 */
using BelviLix.Domain.Models;
using System.Threading.Tasks;

namespace BelviLix.Domain.Services
{
    public interface IFirstPageService
    {
        Task<bool> PersistFirstScreen(FirstScreenType firstScreen);
        Task<bool> ClearFirstScreen();
        FirstScreenType GetFirstScreen();
    }
}
