/*
 * Tracks, per StepUpMFAType, the UTC time access was last confirmed and treats it as valid for
 * five minutes. Saving stamps the current time, checking compares against that window, and
 * cleaning forgets every type; all state is this instance's dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using Newtonsoft.Json;

using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Services
{
    public partial class StepUpMFAService : IStepUpMFAService
    {
        Dictionary<StepUpMFAType, DateTime> recentConfirmedAccess;
        static TimeSpan ValidAccessTime;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StepUpMFAService() { recentConfirmedAccess = new Dictionary<StepUpMFAType, DateTime>(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static StepUpMFAService() { ValidAccessTime = TimeSpan.FromMinutes(5); }

        public Task<bool> HasRecentValidConfirmedAccess(StepUpMFAType type)
        {
            // A type never saved gives false. Saved at 10:00:00, a check at 10:04:59 gives true
            // and one at 10:05:00 gives false, as the comparison is strict.
            return Task.FromResult(recentConfirmedAccess.TryGetValue(type, out var confirmed) && DateTime.UtcNow - confirmed < ValidAccessTime);
        }

        public Task<bool> CleanAllRecentConfirmedAccess()
        {
            recentConfirmedAccess.Clear();
            return Task.FromResult(true);
        }

        public Task SaveConfirmedAccess(StepUpMFAType type)
        {
            recentConfirmedAccess[type] = DateTime.UtcNow;
            return Task.CompletedTask;
        }
    }
}
