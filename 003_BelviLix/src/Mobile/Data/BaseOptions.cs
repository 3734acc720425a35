/*
 * Seeds an options dictionary with three entries, storing the command as its enum member name via
 * ToString(). Later writes to these keys must use the indexer, because Add asserts on duplicates.
 */
using BelviLix.Common;

namespace BelviLix.Mobile.Data
{
    public class BaseOptions : BaseOptionsDictionary
    {
        public BaseOptions(string xKey, Commands xCommand, string xUserName)
        {
            Add("xKey", xKey);
            Add("xCommand", xCommand.ToString());
            Add("xUserName", xUserName);
        }
    }
}
