
/*
 * Carries which customer-details tabs should reload, fixed at construction.
 */
namespace BelviLix
{
    public class CustomerDetailsPayload(CustomerDetailsTabType typesForReload)
    {
        public CustomerDetailsTabType TypesForReload { get; } = typesForReload;
    }
}
