/*
 * Reads the raw xCommand entry stored in an options object and returns it as a Commands value.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;

namespace BelviLix.Domain
{
    public static class OptionsExtensions
    {
        /// <summary>
        /// Gets command from options.
        /// </summary>
        /// <param name="opts"></param>
        /// <returns></returns>
        public static Commands GetCommand(this BaseOptions opts)
        {
            var command = opts["xCommand"];
            // The string is converted to its command type and back, so the value returned is built
            // from that type.
            var commandType = Commands.ConvertToType(command);
            return Commands.ConvertFromTypeToCommand(commandType);
        }
    }
}
