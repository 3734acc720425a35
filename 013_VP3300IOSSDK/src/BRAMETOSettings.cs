/*
 * Carries the timeout and the callback object for a device controller's Setup, with a typed
 * Delegate property that stores into the untyped weak one.
 */
#nullable enable

using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Foundation;
using ObjCRuntime;

namespace VP3300IOSSDK {
	// @interface BRAMETOSettings : NSObject
	[Register ("BRAMETOSettings", true)]
	public unsafe class BRAMETOSettings : NSObject {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual int Timeout {
			[Export ("setTimeout:")]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual NSObject WeakDelegate {
			// Weak means the native settings object does not keep the delegate alive, so the
			// caller must hold its own reference for as long as the delegate is needed.
			[Export ("setDelegate:", ArgumentSemantic.Weak)]
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public TBDIDTDeviceCallback? Delegate {
			[MethodImpl (MethodImplOptions.NoInlining)]
			set {
				// The ! only silences the nullable warning; a null value is forwarded unchanged to
				// WeakDelegate.
				WeakDelegate = value!;
			}
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		protected override void Dispose (bool disposing)
		{
		}
	}
}
