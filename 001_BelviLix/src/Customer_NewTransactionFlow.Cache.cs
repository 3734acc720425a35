using BelviLix.Domain;

namespace BelviLix
{
    /// <summary>
    /// The required fields and custom labels of a customer's charge: the flow's own (RequiredFields, CustomLabels)
    /// and the copies the form works on, which ResetState takes again.
    /// </summary>
    public partial class Customer_NewTransactionFlow
    {
        LoadTransactionRequiredFieldsData RequiredFieldCacheData => RequiredFields;
        LoadTransactionCustomLabelsData CustomLabelsCacheData => CustomLabels;

        public LoadTransactionRequiredFieldsData RequiredFieldCache { get; private set; }
        public LoadTransactionCustomLabelsData CustomLabelsCache { get; private set; }
    }
}
