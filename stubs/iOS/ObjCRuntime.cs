// Stand-in for Xamarin.iOS's ObjCRuntime: the binding attributes and the handle types that the
// card-reader bindings (010/013) and the Objective-C facade (007) name. Nothing here talks to a native runtime.
using System;

namespace ObjCRuntime
{
	public enum ArgumentSemantic { None = -1, Assign = 0, Copy = 1, Retain = 2, Weak = 3, Strong = Retain, UnsafeUnretained = Assign }

	[Flags]
	public enum BindingImplOptions { GeneratedCode = 1, Optimizable = 2 }

	[AttributeUsage (AttributeTargets.All)]
	public sealed class BindingImplAttribute : Attribute
	{
		public BindingImplAttribute (BindingImplOptions options) { Options = options; }
		public BindingImplOptions Options { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface)]
	public sealed class BaseTypeAttribute : Attribute
	{
		public BaseTypeAttribute (Type t) { BaseType = t; }
		public Type BaseType { get; }
		public string Name { get; set; }
	}

	[AttributeUsage (AttributeTargets.All)]
	public sealed class StaticAttribute : Attribute { }

	[AttributeUsage (AttributeTargets.All)]
	public sealed class AbstractAttribute : Attribute { }

	[AttributeUsage (AttributeTargets.All)]
	public sealed class NullAllowedAttribute : Attribute { }

	[AttributeUsage (AttributeTargets.All)]
	public sealed class DisableDefaultCtorAttribute : Attribute { }

	[AttributeUsage (AttributeTargets.All)]
	public sealed class WrapAttribute : Attribute
	{
		public WrapAttribute (string methodname) { MethodName = methodname; }
		public string MethodName { get; }
	}

	[AttributeUsage (AttributeTargets.All)]
	public sealed class RequiredMemberAttribute : Attribute { }

	/// <summary>An Objective-C object pointer; here only a number.</summary>
	public readonly struct NativeHandle
	{
		public static readonly NativeHandle Zero = default;
		readonly IntPtr handle;
		public NativeHandle (IntPtr handle) { this.handle = handle; }
		public IntPtr Handle => handle;
		public static implicit operator IntPtr (NativeHandle value) => value.handle;
		public static implicit operator NativeHandle (IntPtr value) => new NativeHandle (value);
	}

	public interface INativeObject
	{
		NativeHandle Handle { get; }
	}

	public static class NativeObjectExtensions
	{
		public static NativeHandle GetHandle (this INativeObject self) => self is null ? NativeHandle.Zero : self.Handle;
		public static NativeHandle GetNonNullHandle (this INativeObject self, string argumentName) => self is null ? throw new ArgumentNullException (argumentName) : self.Handle;
	}

	public static class Selector
	{
		public static NativeHandle GetHandle (string name) => NativeHandle.Zero;
	}

	/// <summary>Objective-C classes by name: there is no native class here, so every handle is zero.</summary>
	public static class Class
	{
		public static NativeHandle GetHandle (string name) => NativeHandle.Zero;
	}

	/// <summary>The managed object for a native handle: no native object exists here, so there is none for any handle.</summary>
	public static class Runtime
	{
		public static Foundation.NSObject GetNSObject (IntPtr handle) => null;
		public static T GetNSObject<T> (IntPtr handle) where T : Foundation.NSObject => null;
	}
}
