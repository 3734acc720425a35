/*
 * Converts a gateway transaction response into the SDK's JSON response object. It copies each
 * x-prefixed field, replaces null values with fixed defaults and derives IsSuccess from the result
 * text.
 */
using BelviLix.Domain.Models;
using BelviLix.SDK;
using System.Runtime.CompilerServices;

namespace BelviLix.Common;

internal class ExternalSDKPaymentEngineJSONResponse : IExternalSDKPaymentEngineJSONResponse, IExternalSDKBaseResponse
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ExternalSDKPaymentEngineJSONResponse(xCore.xGateway.Transaction.Response r)
    {
        // Compares before xResult gets its default. A null result gives false, and Success in any
        // casing, such as SUCCESS or success, gives true.
        IsSuccess = string.Equals(r.xResult, "Success", StringComparison.InvariantCultureIgnoreCase);

        // A null result becomes Error and other null strings become empty. A null error code
        // becomes -1, so none of the copied properties is left null.
        xResult = r.xResult ?? "Error";
        xStatus = r.xStatus ?? "";
        xRefNum = r.xRefNum ?? "";
        xAuthCode = r.xAuthCode ?? "";
        xJson = r.xJson ?? "";
        xError = r.xError ?? "";
        xErrorCode = r.xErrorCode ?? "-1";

        ErrorMessage = xSoftwareError.xMessage;
    }

    public bool IsSuccess { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    public string xResult { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    public string xStatus { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    public string xRefNum { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    public string xAuthCode { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    public string xJson { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    public string ErrorMessage { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    public string xError { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    public string xErrorCode { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
}
