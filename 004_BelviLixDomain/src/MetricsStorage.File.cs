using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace BelviLix.Domain
{
    /// <summary>
    /// The buffer file of MetricsStorage: one metric log per line, in the app's documents folder.
    /// </summary>
    public partial class MetricsStorage
    {
        private string BufferFilePath => MetricsBufferFilePath ??= Path.Combine(
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Metrics.log");

        private Stream OpenBufferFile() => new FileStream(BufferFilePath, FileMode.Append, FileAccess.Write);

        public Task<bool> CheckBufferExistsAsync() => Task.FromResult(File.Exists(BufferFilePath));

        public async Task<int> GetLogsCountInBufferAsync() => (await GetEventsFromMetricsBufferFileAsync()).Count;

        public async Task<List<string>> GetEventsFromMetricsBufferFileAsync()
        {
            if (!File.Exists(BufferFilePath))
                return new List<string>();
            return (await File.ReadAllLinesAsync(BufferFilePath)).Where(line => line.Length > 0).ToList();
        }

        public Task ClearMetricsBufferFileAsync()
        {
            File.Delete(BufferFilePath);
            return Task.CompletedTask;
        }
    }

    internal static class MetricsTextExtensions
    {
        /// <summary>
        /// A buffered log line as the UTF-8 bytes written to the metrics file.
        /// </summary>
        public static byte[] GetBytes(this string text) => System.Text.Encoding.UTF8.GetBytes(text);
    }
}
