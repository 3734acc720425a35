using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Newtonsoft.Json;

using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix.Domain.Services
{
    public class StepUpMFAService : IStepUpMFAService
    {
        /// <summary>
        /// Maps each step-up check type to the time it was last confirmed.
        /// </summary>
        Dictionary<StepUpMFAType, DateTime> recentConfirmedAccess;
        /// <summary>
        /// Static, so one access window is shared by every instance.
        /// </summary>
        static TimeSpan ValidAccessTime;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StepUpMFAService() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static StepUpMFAService() { }
    }
}
