/*
 * Changes how server certificates are checked while an instance is alive. The constructor adds a
 * callback to the static ServicePointManager and Dispose removes it, so the scope belongs in a
 * using block. The callback accepts a certificate only if its one SSL error, if any, is a name
 * mismatch and the subject's CN equals the service address host, ignoring case.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace Brivodex.Activation.ClientUtils
{
	internal class ActivationServiceCertificateValidationScope : IDisposable
	{
		private readonly RemoteCertificateValidationCallback _remoteCertificateValidationCallback;
		private readonly string _serviceAddress;

		internal ActivationServiceCertificateValidationScope(string serviceAddress)
		{
			_serviceAddress = serviceAddress;
			// The delegate is kept in a field so that Dispose removes the same instance the
			// constructor added.
			_remoteCertificateValidationCallback = RemoteCertificateValidate;
			ServicePointManager.ServerCertificateValidationCallback
				+= _remoteCertificateValidationCallback;
		}

		public void Dispose()
		{
			ServicePointManager.ServerCertificateValidationCallback
				-= _remoteCertificateValidationCallback;
		}

		private bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain,
			SslPolicyErrors errors)
		{
			// The name-mismatch flag is masked out, so a chain error or a missing certificate
			// still fails here.
			if ((errors & ~SslPolicyErrors.RemoteCertificateNameMismatch) != SslPolicyErrors.None)
			{
				return false;
			}

			string certSubject = GetCertIssueClientCommonName(cert.Subject);
			Uri serviceUrl = new Uri(_serviceAddress);

			return serviceUrl.Host.ToLower() == certSubject.ToLower();
		}

		private static string GetCertIssueClientCommonName(string subject)
		{
			// This takes the first CN, so "CN=svc, O=Org" yields "svc"; a subject with no CN gives
			// an empty string, which matches no host.
			Regex regEx = new Regex(@"CN=([^,]*),?");
			if (!regEx.IsMatch(subject))
			{
				return string.Empty;
			}
			return regEx.Match(subject).Groups[1].Value;
		}
	}
}
