/*
 * Contract for recording page visits and clicks by tag around an async action, and for pushing
 * logs to Rapid7.
 */
using System;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    public interface IMetricsService
    {
        Task PageVisit(string tag, Func<Task> action);

        Task CountClick(string tag, Func<Task> action);

        Task PushLogsToRapid7();
    }
}
