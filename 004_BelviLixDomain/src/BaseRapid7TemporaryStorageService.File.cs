using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace BelviLix.Domain
{
    /// <summary>
    /// The buffer file of BaseRapid7TemporaryStorageService: a JSON list of exception records in
    /// the app's documents folder (Rapid7Constants; the working folder where there is none).
    /// </summary>
    public partial class BaseRapid7TemporaryStorageService
    {
        private void CreateExceptionFileIfNotExisted()
        {
            var folder = System.Environment.GetFolderPath(Rapid7Constants.ExceptionBufferFilePath);
            ExceptionBufferFilePath = Path.Combine(folder, Rapid7Constants.ExceptionBufferFileName);
            if (!File.Exists(ExceptionBufferFilePath))
                File.WriteAllText(ExceptionBufferFilePath, "[]");
        }

        protected async Task<List<Rapid7ExceptionLogModel>> DeserializeListOfExceptions()
        {
            var text = await File.ReadAllTextAsync(ExceptionBufferFilePath);
            return JsonConvert.DeserializeObject<List<Rapid7ExceptionLogModel>>(text) ?? new List<Rapid7ExceptionLogModel>();
        }
    }
}
