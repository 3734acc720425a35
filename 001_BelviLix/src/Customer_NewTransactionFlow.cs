using Autofac;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using System.Formats.Asn1;


namespace BelviLix;

public class Customer_NewTransactionFlow : AbstractNewTransactionFlow
{
    ITransactionRequiredFieldsCache requiredFieldsCache;
    ITransactionCustomLabelsCache customLabelsCache;
    private const CommandType Ctor_FirstCommandType = CommandType.GoToRefundReasonPage;
	private readonly IPrincipalService PrincipalService;
    public void ResetState() {
        RequiredFieldCache = RequiredFieldCacheData.Clone() as RequiredFieldCacheData;
        CustomLabelsCache = CustomLabelsCacheData.Clone() as CustomLabelsCacheData;
    }

    public override bool CanOpenSwipe { get {
            var query = base.CanOpenSwipe;
            return query;
        } }
    public override bool CanOpenManual { get => base.CanOpenManual; }
    public Customer_NewTransactionFlow()
    {
    }
}
