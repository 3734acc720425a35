/*
 * Keeps a storage service, a logger and a fixed storage key for the rest of this partial class.
 * The constructor only stores the two dependencies, with no null checks.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using BelviLix.Common;
using BelviLix.Mobile.Data.Storage;

namespace BelviLix.Domain
{
    public partial class LatestVersionService : ILatestVersionService
    {
        private const string LatestVersionStorageKey = "0ksrThYKh09lUnm9fW88";

        private IStorageService storageService;
        private ILogger logger;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LatestVersionService(IStorageService storageService, ILogger logger)
        {
            this.storageService = storageService;
            this.logger = logger;
        }
    }
}
