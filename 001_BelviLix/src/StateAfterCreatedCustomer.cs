/*
 * Holds one boolean, set by the constructor and still publicly settable.
 */
namespace BelviLix
{
    public class StateAfterCreatedCustomer
    {
        public bool ShoudLoadData { get; set; }

        public StateAfterCreatedCustomer(bool shoudLoadData)
        {
            ShoudLoadData = shoudLoadData;
        }
    }
}
