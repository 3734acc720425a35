/*
 * Wraps user actions so that click and page-visit metrics are recorded, sends each metric to an
 * HTTP logger and falls back to a local buffer file. CountClick and PageVisit run the caller's
 * action, mark the model as succeeded or failed, and always pass it to CollectMetrics, even when
 * the action throws. CollectMetrics stamps the merchant id, pushes the model, and saves it to
 * storage if the push or any earlier step fails. PushLogsToRapid7 and SyncWithServer later upload
 * the buffered events in bulk and clear the buffer after a successful upload.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BelviLix.Common;
using BelviLix.Domain.Services;

namespace BelviLix.Domain
{
    public class MetricsService : IMetricsService
    {
        /// <summary>
        /// While this is false, CollectMetrics returns at its first check, so no metric is pushed
        /// or buffered.
        /// </summary>
        public const bool MetricsEnabled = false;

        /// <summary>
        /// Compared with &gt;, so a buffer holding exactly 100 logs is not pushed, but one holding
        /// 101 is.
        /// </summary>
        private const int MinimumNumberOfLogsInBufferFileForPushingToServer = 100;

        private readonly ILogger logger;
        private readonly IMetricsStorage metricsStorage;
        private readonly IPrincipalService PrincipalService;
        private readonly IHttpLoggerService httpLoggerService;

        public MetricsService(ILogger logger, IMetricsStorage metricsStorage,
            IPrincipalService PrincipalService, IHttpLoggerService httpLoggerService)
        {
            this.logger = logger;
            this.metricsStorage = metricsStorage;
            this.PrincipalService = PrincipalService;
            this.httpLoggerService = httpLoggerService;
        }

        /// <summary>
        /// An exception from the action is rethrown after the model is marked failed, and the
        /// finally block still collects the metric, so callers see the original error.
        /// </summary>
        public async Task CountClick(string tag, Func<Task> action)
        {
            var model = new ClickModel(tag);

            try
            {
                await action();
                model.MarkAsSucceed();
            }
            catch (Exception)
            {
                model.MarkAsFailed();
                throw;
            }
            finally
            {
                await CollectMetrics(model);
            }
        }

        public async Task PageVisit(string tag, Func<Task> action)
        {
            var model = new PageVisitModel(tag);

            try
            {
                await action();
                model.MarkAsSucceed();
            }
            catch (Exception)
            {
                model.MarkAsFailed();
                throw;
            }
            finally
            {
                await CollectMetrics(model);
            }

        }

        public async Task CollectMetrics<T>(T model) where T: MetricBaseAbstractModel
        {
#pragma warning disable CS0162 // Unreachable code detected
            if (!MetricsEnabled)
#pragma warning restore CS0162 // Unreachable code detected
            {
                return;
            }

            try
            {
                // Falls back to the string form of the empty Guid when there is no principal or
                // its MID is null.
                model.MID = (await PrincipalService.GetPrincipalAsync())?.MID ?? Guid.Empty.ToString();

                //Considering internet is available
                await PushToServerUsingModel(model)
                    .ContinueWith(result =>
                        {
                            //NOTE: If HTTP request had failed,
                            //      We would save the log for trying again later
                            if (result.Result != true)
                            {
                                // Runs only when the push reported false, which
                                // PushToServerUsingModel returns only after it catches an
                                // exception.
                                metricsStorage.SaveEvent(model);
                            }
                        }
                    )
                ;
            }
            catch (Exception ex)
            {
                //NOTE: Error of Metric should not crash the app
                logger.LogError("Metrics -> " + ex);

                // Reached when stamping or pushing threw, so the model is kept for a later sync; a
                // storage error here is logged and swallowed so that metrics do not crash the
                // caller.
                try
                {
                    //NOTE: May be have exception cause by connection
                    metricsStorage.SaveEvent(model);
                }
                catch (Exception ex2)
                {
                    logger.LogError("Metrics -> Save Metrics Error -> " + ex2);
                }
            }
        }

        /// <summary>
        /// Sends log lines only for ClickModel and PageVisitModel; any other subtype sends nothing
        /// and still returns true.
        /// </summary>
        private async Task<bool> PushToServerUsingModel<T>(T model)  where T: MetricBaseAbstractModel
        {
            try
            {
                if (model is ClickModel clickModel)
                {
                    await httpLoggerService.LogMetrics(clickModel.ToLogArray().ToList());
                }
                else if (model is PageVisitModel pageVisitModel)
                {
                    await httpLoggerService.LogMetrics(pageVisitModel.ToLogArray().ToList());
                }
            }
            catch (Exception ex)
            {
                logger.LogError("Metrics -> " + ex);

                //NOTE: In case no internet
                return false;
            }

            return true;
        }

        public async Task PushLogsToRapid7()
        {
            logger.Log("Metrics -> Push Logs To Server");

            //Check if has lots of logs in buffer file
            var bufferExists = await metricsStorage.CheckBufferExistsAsync();
            // Uploads only when the buffer file exists and holds more logs than the minimum;
            // otherwise the method only writes its log line.
            if (bufferExists)
            {
                var logsCount = await metricsStorage.GetLogsCountInBufferAsync();
                if (logsCount > MinimumNumberOfLogsInBufferFileForPushingToServer)
                {
                    await SyncWithServer();
                }
            }
        }

        public Task SyncWithServer()
        {
            logger.Log("Metrics -> Sync With Server");

            // Reading the buffer and uploading both happen in a continuation. A failed read
            // surfaces when result.Result is read and is logged by the catch below, as is a failed
            // upload, because Wait throws for a faulted task.
            return metricsStorage.GetEventsFromMetricsBufferFileAsync()
                .ContinueWith(result =>
                    {
                        try
                        {
                            var task = httpLoggerService.LogMetrics(result.Result);
                            task.Wait();

                            var success = task.IsCompletedSuccessfully;
                            if (success)
                            {
                                //NOTE: Clear logs after successfully pushed to the server
                                metricsStorage.ClearMetricsBufferFileAsync();
                            }
                            else
                            {
                                logger.LogError("Metrics -> Push to Server Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.LogError("Metrics -> Push to Server -> " + ex);
                        }
                    }
                );
        }
    }
}
