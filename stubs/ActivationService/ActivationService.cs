// Stand-in for the activation service, a licence server: it always refuses. It hosts the
// confirmation contract over BasicHttpBinding at the address on its command line and answers every
// confirmation with a SOAP fault naming the request id that the request carried in its header.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

using MYOB.Activation.API.Confirmation;

namespace ActivationServiceStandIn
{
	// Mono hands a thrown FaultException to the client as an internal error unless details are included.
	[ServiceBehavior(IncludeExceptionDetailInFaults = true)]
	public class ActivationService : MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPort
	{
		public confirmationResponse confirmation(confirmationRequest request)
		{
			HttpRequestMessageProperty property = (HttpRequestMessageProperty)OperationContext.Current
				.IncomingMessageProperties[HttpRequestMessageProperty.Name];
			throw new FaultException(string.Format("Activation refused for request id {0}.",
				property.Headers["x-myobapi-requestid"]));
		}

		public static ServiceHost Open(string address)
		{
			ServiceHost host = new ServiceHost(typeof(ActivationService), new Uri(address));
			host.AddServiceEndpoint(typeof(MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPort),
				new BasicHttpBinding(), "");
			host.Open();
			return host;
		}

		public static void Main(string[] args)
		{
			using (Open(args[0]))
			{
				Console.WriteLine("Stand-in activation service at {0}: every activation is refused.", args[0]);
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
