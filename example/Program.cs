using System;

using Brivodex.Activation.ClientUtils;
using MYOB.Activation.API.Confirmation;

namespace Example
{
	// Usage: Example.exe SERVICE_ADDRESS [CORRELATION_ID]
	public static class Program
	{
		public static int Main(string[] args)
		{
			IActivationServiceUtil util = new ActivationServiceUtil();
			try
			{
				util.SendActivateMessage(args[0], 30, new ActivationRequest(), args.Length > 1 ? args[1] : null);
				Console.WriteLine("A response came back.");
				return 0;
			}
			catch (BrivodexActivationClientException ex)
			{
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.InnerException?.Message);
				return 1;
			}
		}
	}
}
