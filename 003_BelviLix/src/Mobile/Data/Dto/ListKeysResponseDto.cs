/*
 * Key list reply that maps each string key to a KeyDto summary.
 */
using System.Collections.Generic;

namespace BelviLix.Mobile.Data.Dto
{
    public class ListKeysResponseDto : KeyBaseResponse
    {
        public Dictionary<string, KeyDto> data { get; set; }
    }
}
