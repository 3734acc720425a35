/*
 * Base response whose RefNum, Result and Error can be set publicly but read only privately;
 * subclasses override them to bind other JSON names.
 */
using System.Text.Json.Serialization;

namespace BelviLix.Common;

public class BaseResponse : IBaseResponse, IRefNumResponse, INeedSourceGeneratorWithSTJ
{
    public virtual string RefNum { set; private get; }

    public virtual string Result { set; private get; }

    public virtual string Error { set; private get; }
}
