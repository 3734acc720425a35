/*
 * Advanced-options view model for the SDK path; it disposes its flow, if present, on managed
 * dispose.
 */
using BelviLix.Domain;
using BelviLix.Domain.Models;

namespace BelviLix
{
	public class SDKAdvancedOptionsViewModel : AdvancedOptionsViewModel
    {
        private SDKFlow Flow;

        public override void OnManagedDispose()
        {
            Flow?.Dispose();
        }
    }
}
