/*
 * Contract for sending an activation request to a service address with a timeout, optionally with
 * a correlation id that the caller supplies.
 */
using MYOB.Activation.API.Confirmation;

namespace Brivodex.Activation.ClientUtils
{
	public interface IActivationServiceUtil
	{
		ActivationResponse SendActivateMessage(string serviceAddress, int timeout, ActivationRequest activationRequest);

		ActivationResponse SendActivateMessage(string serviceAddress, int timeout, ActivationRequest activationRequest, string apiCorrelationId);
	}
}
