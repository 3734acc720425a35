using System.Threading.Tasks;
using BelviLix.Core.Galnelor;
using BelviLix.Domain.Services;

namespace BelviLix.Domain
{
    public partial interface ISettingLoaderService
    {
        /// <summary>
        /// The merchant's recurring settings record (null when it can't be loaded).
        /// </summary>
        async Task<GalnelorRecurringSchedulesRecordData> LoadGalnelorRecurringSchedulesSettingAsync(GalnelorFilter filter) => (await LoadRecurringSchedulesSettings()).Data;

        async Task<GalnelorUserSettingRecordData> LoadGalnelorUserSettingAsync() => (await LoadUserSettings()).Data;
    }
}

namespace BelviLix.Core.Galnelor
{
    /// <summary>
    /// Which record a settings load is for.
    /// </summary>
    public class GalnelorFilter
    {
        public int? CustomerId { get; set; }
    }
}
