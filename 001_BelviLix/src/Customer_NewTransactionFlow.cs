/*
 * Customer new-transaction flow that begins with the refund-reason command and gets its
 * required-field and custom-label caches from the global container. ResetState swaps both cache
 * properties for clones taken through the aliased data types. The swipe and manual entry checks
 * keep the base behaviour.
 */
using Autofac;
using BelviLix.Common;
using BelviLix.Domain;
using BelviLix.Domain.Services;
using System.Formats.Asn1;
using RequiredFieldCacheData = BelviLix.Domain.LoadTransactionRequiredFieldsData;
using CustomLabelsCacheData = BelviLix.Domain.LoadTransactionCustomLabelsData;


namespace BelviLix;

public partial class Customer_NewTransactionFlow : AbstractNewTransactionFlow
{
    ITransactionRequiredFieldsCache requiredFieldsCache;
    ITransactionCustomLabelsCache customLabelsCache;
    private const CommandType Ctor_FirstCommandType = CommandType.GoToRefundReasonPage;
	private readonly IPrincipalService PrincipalService;
    public void ResetState() {
        RequiredFieldCache = RequiredFieldCacheData.Clone() as RequiredFieldCacheData;
        // The as cast yields null rather than throwing if a clone is not of the aliased type.
        CustomLabelsCache = CustomLabelsCacheData.Clone() as CustomLabelsCacheData;
    }

    public override bool CanOpenSwipe { get {
            return base.CanOpenSwipe;
        } }
    public override bool CanOpenManual { get => base.CanOpenManual; }
    /// <summary>
    /// Both caches are resolved from DIContainer.Instance at construction, so the container must be
    /// built before this flow is created.
    /// </summary>
    public Customer_NewTransactionFlow() : base(Ctor_FirstCommandType, DIContainer.Instance.Resolve<ITransactionRequiredFieldsCache>(), DIContainer.Instance.Resolve<ITransactionCustomLabelsCache>())
    {
    }
}
