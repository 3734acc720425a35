/*
 * Provides write-only device settings for ISDKPaymentEngineNamingSettings. The port, address, name
 * and timeout setters all discard their values, so instances keep no state.
 */
using System.Runtime.CompilerServices;
using xCore;

namespace BelviLix.Common
{
	public class PaymentEngineSettings : ISDKPaymentEngineNamingSettings
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PaymentEngineSettings() { }
		public string Device_IP_Port { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string Device_IP_Address { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		public string Device_Name { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		/// <summary>
		/// The timeout is an int with no unit or range check, so values such as 0 or -1 are
		/// accepted.
		/// </summary>
		public int Device_Timeout { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
	}
}
