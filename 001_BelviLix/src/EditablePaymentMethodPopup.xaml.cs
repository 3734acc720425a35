namespace BelviLix;

public partial class RemoveOnlyPaymentMethodPopup
{ 
}
