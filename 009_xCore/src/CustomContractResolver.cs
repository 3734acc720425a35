/*
 * Json.NET resolver whose member names come from CustomNamingStrategy. The constructor sets both
 * flags to false, so by default that strategy runs with lowercase off.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace xCore
{
    class CustomContractResolver : DefaultContractResolver
    {

        private bool _Lowercase;
        private bool _IgnoreBlankProperties;

        public CustomContractResolver()
        {
            Lowercase = false;
            IgnoreBlankProperties = false;
        }

        private bool Lowercase
        {
            set
            {
                _Lowercase = value;
                // Only this setter installs the NamingStrategy, so the flag takes effect solely
                // through it.
                NamingStrategy = new CustomNamingStrategy(value);
            }
        }

        private bool IgnoreBlankProperties
        {
            set
            {
                _IgnoreBlankProperties = value;
            }
        }
    }
}
