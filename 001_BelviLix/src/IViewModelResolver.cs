/*
 * Push and pop callbacks that each take two Types, plus a scope-start check and a scope reset.
 */
using System;

namespace BelviLix
{

    public interface IViewModelResolver
    {
		Action<Type, Type> OnBeforePush { get; }
		Action<Type, Type> OnBeforePop { get; }
		bool IsStartOfScope(Type t);
		void ResetScope();
	}
}
