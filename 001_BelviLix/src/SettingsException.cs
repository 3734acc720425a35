/*
 * Exception for settings failures, built from a plain message or from a ServiceError's message.
 */
using System;
using BelviLix.Domain;

namespace BelviLix
{
	public class SettingsException: Exception
	{
		public SettingsException(string message) : base(message)
		{
			
		}
		
		public SettingsException(ServiceError serviceError) : base(serviceError.Message) {}
	}
}
