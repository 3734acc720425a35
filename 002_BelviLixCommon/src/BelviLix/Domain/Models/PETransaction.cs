/*
 * A transaction model that adds nothing to TransactionBase except a public parameterless
 * constructor.
 */
namespace BelviLix.Domain.Models
{
    public class PETransaction : TransactionBase
    {
        public PETransaction() { }
    }
}
