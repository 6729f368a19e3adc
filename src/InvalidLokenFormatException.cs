/*
 * Serializable exception with the standard constructors: none, a message, a message with an inner
 * exception, and the protected one used during deserialization.
 */
using System;

namespace Brivodex.Activation.ClientUtils
{
	[Serializable]
	public class InvalidLokenFormatException : Exception
	{
		public InvalidLokenFormatException() { }
		public InvalidLokenFormatException(string message) : base(message) { }
		public InvalidLokenFormatException(string message, Exception inner) : base(message, inner) { }
		protected InvalidLokenFormatException(
		  System.Runtime.Serialization.SerializationInfo info,
		  System.Runtime.Serialization.StreamingContext context)
		  : base(info, context) { }
	}
}
