/*
 * Sends one activation request to a confirmation service over WCF and returns the
 * ActivationResponse from the reply. Each call builds a new endpoint config and picks a BasicHttp
 * or WsHttp binding from it, with transport security when the address starts with https. It
 * applies the timeout to open, send and receive, and calls the generated port client inside an
 * operation scope that adds a request-id HTTP header. Any failure other than
 * BrivodexActivationClientException is wrapped in one carrying Resource.ClientExceptionError.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

using MYOB.Activation.API.Confirmation;

namespace Brivodex.Activation.ClientUtils
{
	public class ActivationServiceUtil : IActivationServiceUtil
	{
		/// <summary>
		/// This field is replaced on every call and is read only within the call that set it.
		/// </summary>
		private ActivationEndPointConfig _activationEndPoint;

		public ActivationResponse SendActivateMessage(string serviceAddress,
			int timeout,
			ActivationRequest activationRequest)
		{
			// No correlation id is passed, so a new GUID is sent as the request id.
			return SendActivateMessage(serviceAddress, timeout, activationRequest, null);
		}

		public ActivationResponse SendActivateMessage(string serviceAddress,
			int timeout,
			ActivationRequest activationRequest,
			string apiCorrelationId)
		{
			Binding binding = null;
			_activationEndPoint = new ActivationEndPointConfig
			{
				ServiceAddress = serviceAddress,
				Timeout = timeout
			};
			try
			{
				if (_activationEndPoint.Binding == WebServiceBinding.WsHttp)
				{
					binding = new WSHttpBinding();
					if (_activationEndPoint.IsSecuredHttp)
					{
						((WSHttpBinding)binding).Security.Mode = SecurityMode.Transport;
					}
				}
				else if (_activationEndPoint.Binding == WebServiceBinding.BasicHttp)
				{
					binding = new BasicHttpBinding();
					if (_activationEndPoint.IsSecuredHttp)
					{
						((BasicHttpBinding)binding).Security.Mode = BasicHttpSecurityMode.Transport;
					}
				}

				// This is reached when Binding parses to UnKnown, and the first catch below
				// rethrows the exception unchanged.
				if (binding == null)
				{
					throw new BrivodexActivationClientException(Resource.BindingError);
				}
				// Timeout is in seconds, so 30 gives 00:00:30; TimeSpan normalizes larger values,
				// so 90 gives 00:01:30.
				binding.OpenTimeout = new TimeSpan(0, 0, _activationEndPoint.Timeout);
				binding.ReceiveTimeout = new TimeSpan(0, 0, _activationEndPoint.Timeout);
				binding.SendTimeout = new TimeSpan(0, 0, _activationEndPoint.Timeout);

				EndpointAddress endpointAddress
					= new EndpointAddress(new Uri(_activationEndPoint.ServiceAddress));

				confirmationRequest confirmationRequest = new confirmationRequest(activationRequest);

				confirmationResponse response;

				// A using block accepts null, so when the setting is off no callback is added and
				// nothing is disposed.
				using (Settings.Default.DisableHostnameValidation ? new ActivationServiceCertificateValidationScope(serviceAddress) : null)
				using (MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPortClient client =
					new MYOB_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPortClient(binding, endpointAddress))
				{
					using (new OperationContextScope(client.InnerChannel))
					{
						HttpRequestMessageProperty property = new HttpRequestMessageProperty();
						// A null, empty or whitespace id is replaced by a new GUID, so every
						// request carries one.
						string correlationId = string.IsNullOrWhiteSpace(apiCorrelationId)
							? Guid.NewGuid().ToString()
							: apiCorrelationId;

						property.Headers["x-myobapi-requestid"] = correlationId;
						// The header is attached to the current operation context, so it applies
						// only to the call made inside this scope.
						OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = property;

						try
						{
							response = client.confirmation(confirmationRequest);
						}
						catch
						{
							// A faulted channel throws on close: abort it so that disposing the
							// client does not replace this error with the close failure.
							client.Abort();
							throw;
						}
					}
				}

				return response.ActivationResponse;
			}
			catch (BrivodexActivationClientException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new BrivodexActivationClientException(Resource.ClientExceptionError, ex);
			}
		}
	}
}
