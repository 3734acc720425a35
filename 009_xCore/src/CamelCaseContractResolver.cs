/*
 * Adds nothing to DefaultContractResolver, so it resolves contracts exactly like the base class.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace xCore
{
    public class CamelCaseContractResolver : DefaultContractResolver
    {
    }
}
