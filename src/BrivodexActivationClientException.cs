/*
 * Exception for activation client failures. ActivationServiceUtil throws it when no binding can be
 * chosen, and it wraps other errors in it with the cause kept as InnerException.
 */
using System;
using System.Runtime.Serialization;

namespace Brivodex.Activation.ClientUtils
{
	[Serializable]
	public class BrivodexActivationClientException : Exception
	{
		public BrivodexActivationClientException()
		{ }
		public BrivodexActivationClientException(string message)
			: base(message)
		{ }
		public BrivodexActivationClientException(string message, Exception inner)
			: base(message, inner)
		{ }
		protected BrivodexActivationClientException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
