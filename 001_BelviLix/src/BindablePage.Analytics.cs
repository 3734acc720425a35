using System.Threading.Tasks;
using Autofac;
using BelviLix.Domain;

namespace BelviLix
{
	/// <summary>
	/// A page's analytics events, recorded as page visits of the app's metrics under the event's name.
	/// </summary>
	public abstract partial class BindablePage
	{
		/// <summary>
		/// The metrics of a page that records its own events; the app records those of a page without.
		/// </summary>
		public IMetricsService analytics;

		public void TrackPageEvent(string category, string label) => Track($"{category}: {label}");

		public void TrackMetricsEventPaymentSuccess(string referenceNumber, decimal amount) => Track($"Payment Success: {referenceNumber}: {amount}");

		public void TrackMetricsEventPaymentFailed(string referenceNumber, decimal amount) => Track($"Payment Failed: {referenceNumber}: {amount}");

		private static void Track(string tag) => _ = DIContainer.Instance.Resolve<IMetricsService>().PageVisit(tag, () => Task.CompletedTask);
	}
}
