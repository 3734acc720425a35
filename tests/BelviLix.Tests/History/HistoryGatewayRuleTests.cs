using System;
using BelviLix.Domain.Models;
using Xunit;

namespace BelviLix.Tests.History
{
    /// <summary>
    /// Tests that settle the seed key's batch, or void what they sold, run one after another.
    /// </summary>
    [CollectionDefinition(Name)]
    public class GatewayState
    {
        public const string Name = "gateway state of seed key 1";
    }

    /// <summary>
    /// The batch screens' date rules (closing, card totals and search go through the batch screen's
    /// test).
    /// </summary>
    [Collection(GatewayState.Name)]
    public class BatchGatewayRuleTests
    {
        [Fact]
        public void WeekRangesRunFromSundayToSaturday()
        {
            Assert.True(BatchesDateRangeType.CurrentWeek.ConvertDateTypeToDatesRange(out var begin, out var end));
            Assert.True(BatchesDateRangeType.LastWeek.ConvertDateTypeToDatesRange(out var lastBegin, out var lastEnd));
            Assert.Equal((DayOfWeek.Sunday, DateTime.Today.AddDays(1).AddSeconds(-1)), (begin.Value.DayOfWeek, end.Value));
            Assert.Equal((begin.Value.AddDays(-7), begin.Value.AddSeconds(-1)), (lastBegin.Value, lastEnd.Value));
        }
    }
}
