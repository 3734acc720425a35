using BelviLix.Common;

namespace IxnoVo;

/// <summary>What the engine sends to the terminal: the vendor's command, amounts and tip prompt.</summary>
public partial class BelvilixPaymentEngineSDKRequest
{
	string ISDKPaymentEngineNamingRequest.Command => _xCommand;

	double ISDKPaymentEngineNamingRequest.Amount => _xAmount;

	double ISDKPaymentEngineNamingRequest.Tax => _xTax;

	double ISDKPaymentEngineNamingRequest.Tip => _xTip;

	bool ISDKPaymentEngineNamingRequest.TipPrompt => _enableTipPrompt;
}
