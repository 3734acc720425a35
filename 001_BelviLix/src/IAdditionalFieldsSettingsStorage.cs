using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelviLix
{
    public interface IAdditionalFieldsSettingsStorage
    {
        /// <summary>
        /// Synchronous read, unlike the writes; gives an on/off flag per field type.
        /// </summary>
        Dictionary<AdditionalFieldsSettingsType, bool> GetSettings();
        /// <summary>
        /// Insert-or-replace of one flag; the bool reports whether it was stored.
        /// </summary>
        Task<bool> Upsert(AdditionalFieldsSettingsType type, bool newValue);
        Task<bool> ClearAll();
        /// <summary>
        /// Writes the flags held in memory to storage.
        /// </summary>
        void StoreSettings();
    }
}
