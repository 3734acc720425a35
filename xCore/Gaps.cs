// Types and members that 009_xCore's own files use and no file defines, written from their callers.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace xCore.xAPI
{
    /// <summary>Marker of the cloud-settings requests.</summary>
    public interface IApiRequest
    {
    }
}

namespace xCore.xGateway
{
    /// <summary>Service settings handed to a request's constructor (no member is read).</summary>
    public class RequestSettings
    {
    }

    /// <summary>Type of xGatewayBase.xSplitInstruction (no member is read).</summary>
    public class SplitInstructionList
    {
    }

    /// <summary>Balance-transfer data read by Transaction.Request.SetBalanceData.</summary>
    public class TempStore
    {
        public List<T12_CC_Pmt> xT12_CC_Pmt = new List<T12_CC_Pmt>();

        public class T12_CC_Pmt
        {
            public string xT12_CC_Num;
            public string xT12_Amount;
            public string xT12_CheckNumber;
        }
    }
}

namespace xCore
{
    public sealed partial class modAttributes
    {
        public partial class Base64Converter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool CanConvert(System.Type objectType) => objectType == typeof(string);

            /// <summary>Reads back what WriteJson writes: UTF-8 Base64, e.g. "YWJj" becomes "abc".</summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
            {
                var text = reader.Value as string;
                return text == null ? null : System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(text));
            }
        }
    }
}
