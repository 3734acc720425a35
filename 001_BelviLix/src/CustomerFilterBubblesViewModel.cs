/*
 * Turns the current customer filter bubbles into labels and into a customer filter object taken
 * from the customer service. BubbleTextFromFilterType supplies the caption of each bubble as it is
 * built. ProduceFilter walks the inherited Bubbles collection and copies each bubble's value onto
 * the matching field of that filter. The filter is only fetched from the service once a bubble is
 * handled, so an empty bubble list yields null.
 */
using BelviLix.Data;
using BelviLix.Domain;
using BelviLix.Domain.Models;
using System;

namespace BelviLix
{
    public class CustomerFilterBubblesViewModel : BaseFilterBubblesViewModel<CustomerFilterType>
    {
        private readonly ICustomerService customerService;

        public CustomerFilterBubblesViewModel(ICustomerService customerService)
        {
            this.customerService = customerService;
        }

        /// <summary>
        /// Gives one caption for each of the six supported filter types; for any other value the
        /// guard is called and null is returned.
        /// </summary>
        public string BubbleTextFromFilterType(CustomerFilterType filterType)
        {
            switch (filterType)
            {
                case CustomerFilterType.CustomerID:
                    return "CustomerID";

                case CustomerFilterType.CustomerNumber:
                    return "Customer#";

                case CustomerFilterType.Company:
                    return "Company";

                case CustomerFilterType.FirstName:
                    return "First name";

                case CustomerFilterType.LastName:
                    return "Last name";

                case CustomerFilterType.Email:
                    return "Email";

                default:
                    Guard.ThrowInNonRelease<NotImplementedException>(true, "Filter type not supported");
                    return null;
            }
        }

        public ICustomerFilter ProduceFilter()
        {
            // Lazy defers reading customerService.CustomerFilter until the first bubble is
            // handled, so with no bubbles the service is never touched.
            var customerFilter = new Lazy<ICustomerFilter>(() => customerService.CustomerFilter);
            foreach (var bubble in Bubbles)
            {
                switch (bubble.FilterType)
                {
                    case CustomerFilterType.CustomerID:
                        customerFilter.Value.CustomerId = bubble.Value.ToString().Trim();
                        break;

                    case CustomerFilterType.CustomerNumber:
                        customerFilter.Value.CustomerNumber = bubble.Value.ToString().Trim();
                        break;

                    case CustomerFilterType.Company:
                        customerFilter.Value.BillCompany = bubble.Value.ToString().Trim();
                        break;

                    case CustomerFilterType.FirstName:
                        customerFilter.Value.BillFirstName = bubble.Value.ToString().Trim();
                        break;

                    case CustomerFilterType.LastName:
                        customerFilter.Value.BillLastName = bubble.Value.ToString().Trim();
                        break;

                    case CustomerFilterType.Email:
                        // Unlike the other fields, the email value is copied without trimming.
                        customerFilter.Value.Email = bubble.Value.ToString();
                        break;

                    default:
                        Guard.ThrowInNonRelease<NotImplementedException>(true, "Filter type not supported");
                        break;
                }
            }

            // IsValueCreated is true only if some bubble reached a Value access, so zero bubbles
            // gives null rather than a filter.
            return customerFilter.IsValueCreated ? customerFilter.Value : null;
        }
    }
}
