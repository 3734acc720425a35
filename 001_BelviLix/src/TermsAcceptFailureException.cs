/*
 * Exception that carries only a message; TermsViewModel wraps unexpected accept errors in it.
 */
using System;
using System.Runtime.CompilerServices;

namespace BelviLix
{
	public class TermsAcceptFailureException : Exception
	{
		public TermsAcceptFailureException(string message) : base(message)
		{
		}
	}
}
