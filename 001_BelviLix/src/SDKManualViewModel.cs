/*
 * Manual-entry view model limited to card input: check selection is hidden, cannot be edited and
 * ignores writes, and disposal does nothing. Initial args take their user name from the flow's SDK
 * args when one is provided.
 */
using System.Runtime.CompilerServices;
using BelviLix.Common;
using BelviLix.Mobile.Common.Util;
using BelviLix.Domain.Args;

namespace BelviLix;

public class SDKManualViewModel : AbstractManualViewModel
{
    public override bool IsEdit => false;
    
    [Intercept ]
    public override void OnManagedDispose()
    {
    }

    public override bool IsCheckSelected
    {
        // The setter discards the value, so check selection cannot be turned on.
        set
        {
            
        }
    }

    public override bool IsCheckEditable => false;
    public override bool CardOrCheckSelectorVisible => false;
    public override bool IsCheckFormVisible => false;
    
    /// <summary>
    /// A null or empty UserDevice, including when the flow has no SDK args, leaves args.UserName
    /// unchanged.
    /// </summary>
    protected override void ProvideInitialArgs(ref IBaseTransactionArgs args)
    {
        var user = ProvidedUserName;
        if (string.IsNullOrEmpty(user) == false)
        {
            args.UserName = user;
        }
    }
    public override string LeftIcon => AbstractTransactionWorkflow.BackEnabled;

    private string ProvidedUserName => Flow.SDKCreateArgs?.UserDevice;

    private SDKFlow Flow { get; }
}
