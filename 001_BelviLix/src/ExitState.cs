/*
 * Carries a single read-write flag saying whether data should be refreshed.
 */
namespace BelviLix
{
    public class ExitState
    {
        private bool _refreshData;

        public bool RefreshData { get => _refreshData; set => _refreshData = value; }
    }
}
