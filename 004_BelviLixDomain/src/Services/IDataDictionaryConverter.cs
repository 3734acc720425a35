/*
 * Turns an object's data into a string-to-string dictionary.
 */
using System.Collections.Generic;

namespace BelviLix.Domain.Services
{
    public interface IDataDictionaryConverter
    {
        Dictionary<string, string> ConvertDataToDictionary();
    }
}
