// Stand-in for the activation service's confirmation contract assembly, which can't be had here:
// only the types and members that Brivodex.Activation.ClientUtils calls, with the WCF attributes
// that let a request and its reply cross the wire.
using System.Runtime.Serialization;
using System.ServiceModel;

namespace MYOB.Activation.API.Confirmation
{
	internal static class Names
	{
		internal const string Contract = "urn:activation:confirmation";
	}

	[DataContract(Namespace = Names.Contract)]
	public class ActivationRequest
	{
	}

	[DataContract(Namespace = Names.Contract)]
	public class ActivationResponse
	{
	}

	[MessageContract(IsWrapped = false)]
	public class confirmationRequest
	{
		[MessageBodyMember(Namespace = Names.Contract)]
		public ActivationRequest ActivationRequest;

		public confirmationRequest()
		{ }

		public confirmationRequest(ActivationRequest ActivationRequest)
		{
			this.ActivationRequest = ActivationRequest;
		}
	}

	[MessageContract(IsWrapped = false)]
	public class confirmationResponse
	{
		[MessageBodyMember(Namespace = Names.Contract)]
		public ActivationResponse ActivationResponse;
	}

	[ServiceContract(Namespace = Names.Contract)]
	public interface MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPort
	{
		[OperationContract(Action = "confirmation", ReplyAction = "*")]
		confirmationResponse confirmation(confirmationRequest request);
	}
}
