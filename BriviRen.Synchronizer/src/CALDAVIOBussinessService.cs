/*
 * Constructing the service installs a certificate validation policy for outgoing web requests.
 */
namespace BriviRen.Synchronizer
{
	using BriviRen.Framework;
	using BriviRen.Security;

	/// <summary>
	/// CALDAVIOBussinessService;
	/// </summary>
	public class CALDAVIOBussinessService :BriviRen.Security.ISSMBussinessService
	{
        /// <summary>
        /// CALDAVIOBussinessService constructor;
        /// </summary>
        public CALDAVIOBussinessService()
        {
            // ServicePointManager is static, so each construction replaces the policy for the
            // whole process.
            System.Net.ServicePointManager.CertificatePolicy
                =  new BriviRen.Security.CALDAVIOCertificatePolicy ();
        }
	}
}
