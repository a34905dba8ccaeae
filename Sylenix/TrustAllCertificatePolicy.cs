/*
 * Rejects any server certificate whose reported problem code is nonzero; Globals installs this
 * policy for all requests.
 */
using System.Net;
 using System.Security.Cryptography.X509Certificates;

public class TrustAllCertificatePolicy : ICertificatePolicy
 {
	 public virtual bool CheckValidationResult(ServicePoint srvPoint, X509Certificate certificate, WebRequest request, int certificateProblem)
	 {
		return certificateProblem == 0;
	 }
 }
