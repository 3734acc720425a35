/*
 * Exposes read-only major, minor, patch and build numbers of a version.
 */
using BelviLix.Common;
using System.Numerics;

namespace BelviLix.Mobile.Common.SDK
{
	public interface ISDKSemVerVersion
	{
		public int Major { get; }
		public int Minor { get; }
		public int Patch { get; }
		public int Build { get; }
	}
}
