/*
 * Declares two serializable exceptions, NoMatchingSignatureFoundException and
 * LokenNotSignedException, each with the same standard constructor set. Every constructor passes
 * its arguments straight to Exception, so the message and inner exception behave as in the base
 * class.
 */
using System;

namespace Brivodex.Activation.ClientUtils
{
	[Serializable]
	public class NoMatchingSignatureFoundException : Exception
	{
		public NoMatchingSignatureFoundException() { }
		public NoMatchingSignatureFoundException(string message) : base(message) { }
		public NoMatchingSignatureFoundException(string message, Exception inner) : base(message, inner) { }
		/// <summary>
		/// The serialization runtime calls this to rebuild the exception from SerializationInfo.
		/// </summary>
		protected NoMatchingSignatureFoundException(
		  System.Runtime.Serialization.SerializationInfo info,
		  System.Runtime.Serialization.StreamingContext context)
		  : base(info, context) { }
	}

	[Serializable]
	public class LokenNotSignedException : Exception
	{
		public LokenNotSignedException() { }
		public LokenNotSignedException(string message) : base(message) { }
		public LokenNotSignedException(string message, Exception inner) : base(message, inner) { }
		/// <summary>
		/// This mirrors the deserialization constructor above, for LokenNotSignedException.
		/// </summary>
		protected LokenNotSignedException(
		  System.Runtime.Serialization.SerializationInfo info,
		  System.Runtime.Serialization.StreamingContext context)
		  : base(info, context) { }
	}
}
