/*
 * Holds the address and timeout for one activation call and works out which web-service binding to
 * use, reading it from Resource.Binding the first time Binding is read and defaulting to BasicHttp
 * when that setting is empty.
 */
using System;

namespace Brivodex.Activation.ClientUtils
{
	public enum WebServiceBinding
	{
		UnKnown,
		BasicHttp,
		WsHttp
	}

	public class ActivationEndPointConfig
	{
		private const WebServiceBinding BINDING = WebServiceBinding.BasicHttp;

		private WebServiceBinding _binding;

		public string ServiceAddress { get; set; }

		public int Timeout { get; set; }

		public WebServiceBinding Binding
		{
			get
			{
				// UnKnown is the enum's default value, so the setting is read again on each access
				// until a known binding is cached; Enum.Parse ignores case and throws on a name
				// that is not in the enum.
				if (_binding == WebServiceBinding.UnKnown)
				{
					if (string.IsNullOrEmpty(Resource.Binding))
					{
						_binding = WebServiceBinding.BasicHttp;
					}
					else
					{
						_binding = (WebServiceBinding)Enum.Parse(typeof(WebServiceBinding), Resource.Binding, true);
					}
				}
				return _binding;
			}
		}

		public bool IsSecuredHttp
		{
			// This is a case-insensitive prefix test, and it throws if ServiceAddress is null.
			get { return ServiceAddress.ToLower().StartsWith("https"); }
		}
	}
}
