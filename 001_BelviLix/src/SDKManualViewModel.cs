using System.Runtime.CompilerServices;
using BelviLix.Common;
using BelviLix.Mobile.Common.Util;
using BelviLix.Mobile.Domain;
using BelviLix.Mobile.Domain.Models;
using Principal = BelviLix.Common.Principal;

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
        set
        {
            
        }
    }

    public override bool IsCheckEditable => false;
    public override bool CardOrCheckSelectorVisible => false;
    public override bool IsCheckFormVisible => false;
    
    protected override void ProvideInitialArgs(ref IBaseTransactionArgs args)
    {
        var user = ProvidedUserName;
        if (string.IsNullOrEmpty(user) == false)
        {
            args.AdditionalValues[Key.User] = user;
        }
    }
    public override string LeftIcon => AbstractTransactionWorkflow.BackEnabled;

    private string ProvidedUserName => Flow.SDKCreateArgs?.UserDevice;

    private SDKBLEFlow Flow { get; }
}
