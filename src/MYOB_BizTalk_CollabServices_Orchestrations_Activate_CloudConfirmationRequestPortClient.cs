using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using MYOB.Activation.API.Confirmation;

namespace Brivodex.Activation.ClientUtils
{
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	internal class MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPortClient
		: ClientBase<MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPort>,
		MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPort
	{

		public MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPortClient()
		{ }

		public MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPortClient(string endpointConfigurationName)
			: base(endpointConfigurationName)
		{ }

		public MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPortClient(string endpointConfigurationName, string remoteAddress)
			: base(endpointConfigurationName, remoteAddress)
		{ }
		public MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPortClient(string endpointConfigurationName, EndpointAddress remoteAddress)
			: base(endpointConfigurationName, remoteAddress)
		{ }
		public MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPortClient(Binding binding, EndpointAddress remoteAddress)
			: base(binding, remoteAddress)
		{ }

		public confirmationResponse confirmation(confirmationRequest request)
		{
			return Channel.confirmation(request);
		}
	}
}
