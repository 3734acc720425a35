/*
 * Async customer operations: create, list by options, fetch one, update and delete, each returning
 * a service result, plus the customer filter.
 */
using BelviLix.Domain.Models;
using System.Threading.Tasks;
namespace BelviLix.Domain
{
    public interface ICustomerService
    {
        Task<ServiceResult<NewCustomerResponse>> CreateCustomerAsync(Customer customer);

        Task<ServiceResult<CustomersResponse>> GetCustomersAsync(CustomerOptions options);

        Task<ServiceResult<CustomerResponse>> GetCustomerAsync(string customerId);

        /// <summary>
        /// The customer's e-mail address (null when the customer is not found).
        /// </summary>
        Task<string> GetEmail(string customerId);

        Task<ServiceResult> UpdateCustomerAsync(Customer customer);

        Task<ServiceResult> DeleteCustomerAsync(string customerId);

        /// <summary>
        /// Read-only here, so callers can read the filter but cannot replace it through this
        /// contract.
        /// </summary>
        ICustomerFilter CustomerFilter { get; }
    }
}
