// The members of Transaction.Response that its own file and 002 call and no file defines.
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace xCore.xGateway.Transaction
{
    public partial class Response
    {
        /// <summary>The full parsed answer (AdditionalParameters) as a JSON object; null when the response holds none.</summary>
        [xNonSerialized]
        public string xJson
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _AdditionalParameters == null ? null : JsonConvert.SerializeObject(_AdditionalParameters);
        }

        /// <summary>The device's own TYPE and ERROR keys of the answer (exact case), "" when absent.</summary>
        [xNonSerialized]
        public string xTYPE
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _AdditionalParameters != null && _AdditionalParameters.TryGetValue("xTYPE", out var value) ? value : "";
        }

        [xNonSerialized]
        public string xERROR
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _AdditionalParameters != null && _AdditionalParameters.TryGetValue("xERROR", out var value) ? value : "";
        }
    }
}
