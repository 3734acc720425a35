/*
 * Supplies a System.Version through a single method call.
 */
using BelviLix.Common;
using System;

namespace BelviLix.Mobile.Common.SDK
{
	public interface IVersionSupplier
	{
		Version Version();
	}
}
