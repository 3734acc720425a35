/*
 * Holds a company's name as a single settable text property.
 */
namespace BelviLix.Domain.Model
{
    public class Company
    {
        public string CompanyName { get; set; }
    }
}
