namespace BelviLix.Domain.Services
{
    public interface IGalnelorTipCache
    {
        /// <summary>
        /// Returns the cached tip settings.
        /// </summary>
        GalnelorTipRecordData GetTipCache();

        /// <summary>
        /// The tip chosen on the last charge: its total, the option and its index among the options (-1: chosen by hand).
        /// </summary>
        double? SelectedTotalTip { get; set; }
        TipCacheItem PreviousSelectedTip { get; set; }
        int IndexOfTip { get; set; }

        /// <summary>
        /// The merchant's default tip and its index among the options (null and -1 when there is none).
        /// </summary>
        System.Threading.Tasks.Task<TipCacheItem> TryGetDefaultTipItem();
        System.Threading.Tasks.Task<int> TryGetDefaultIndexOfTip();
    }

    /// <summary>
    /// A tip option as the cache keeps it: a percentage of the amount or a fixed amount, and the tip it came to.
    /// </summary>
    public class TipCacheItem
    {
        public double Value { get; set; }
        public bool IsPercentage { get; set; }
        public double TipAmount { get; set; }
    }
}
