/*
 * Wraps an API result for serialization. The exception constructor keeps only ex.Message, and
 * xFormattedResponse serializes the object again on each read.
 */
using System;

namespace xCore.xAPI;

public class ApiResponse<T>
{
    public readonly string xAssemblyVersion = "2.81.1111.1111";
    public string xResult = null;
    public string xRefNum = null;
    public string xStatus = null;
    public string xError = null;
    public T xResultData = default;

    public ApiResponse()
    {
    }

    public ApiResponse(Exception ex)
        : this() =>
        this.xError = ex.Message;

    public ApiResponse(T resultData)
        : this() =>
        this.xResultData = resultData;

    public string xFormattedResponse => Helper.solvodex.FormatJson(Helper.json.Serialize(this));
}
