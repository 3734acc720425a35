using System.Threading.Tasks;
using BelviLix.Domain.Services;

namespace BelviLix
{
    /// <summary>
    /// The signed-in user as the new-transaction settings read it: the user-settings record last loaded and
    /// whether the user may open the sections kept for admins.
    /// </summary>
    public static class ClientState
    {
        public static ClientUser CurrentUser { get; } = new ClientUser();
    }

    public class ClientUser
    {
        public GalnelorUserSettingRecordData GalnelorUserSettingRecord { get; set; }

        public bool IsAdmin { get; set; }

        /// <summary>
        /// A section marked "Authenticate" opens for admins only; any other section opens.
        /// </summary>
        public Task<bool> CheckAdminAccess(string sectionVisibility, string action) =>
            Task.FromResult(sectionVisibility != "Authenticate" || IsAdmin);
    }
}
