/*
 * Saves, clears and reads the chosen first screen in storage under a single key, as the enum
 * member's name.
 */
using System;
using System.Threading.Tasks;
using BelviLix.Domain.Models;
using BelviLix.Domain.Services;
using BelviLix.Mobile.Data.Storage;

namespace BelviLix
{
    /// <summary>
    /// Keeps the screen the user chose to start on in storage; None when there is no choice.
    /// </summary>
    public class FirstScreenService : IFirstPageService
    {
        private const string FirstScreenKey = "first_screen";

        private readonly IStorageService storage;

        public FirstScreenService(IStorageService storage)
        {
            this.storage = storage;
        }

        public Task<bool> PersistFirstScreen(FirstScreenType firstScreen)
        {
            return storage.SaveAsync(FirstScreenKey, firstScreen.ToString());
        }

        public Task<bool> ClearFirstScreen()
        {
            return storage.DeleteAsync(FirstScreenKey);
        }

        public FirstScreenType GetFirstScreen()
        {
            // Blocks on the storage read so the method can return the value directly.
            var stored = storage.GetAsync(FirstScreenKey).GetAwaiter().GetResult();
            // A missing or unparsable stored value gives None.
            return Enum.TryParse(stored, out FirstScreenType firstScreen) ? firstScreen : FirstScreenType.None;
        }
    }
}
