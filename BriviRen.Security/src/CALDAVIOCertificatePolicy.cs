using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace BriviRen.Security
{
    /// <summary>
    ///   啟用 SSL/TLS 連線。
    /// </summary>
    public class CALDAVIOCertificatePolicy : ICertificatePolicy
    {
        #region Construct

        /// <summary>
        ///		CALDAVIOCertificatePolicy constructor.
        /// </summary>
        public CALDAVIOCertificatePolicy()
        {
        }

        #endregion

        #region Function

        /// <summary>
        ///   啟用 SSL/TLS 連線，僅接受驗證無誤的憑證。
        /// </summary>
        public bool CheckValidationResult(ServicePoint sp, X509Certificate cert, WebRequest req, int problem)
        {
            // Zero means the platform reported no certificate problem. Any nonzero code rejects
            // the certificate, and the connection fails.
            return problem == 0;
        }

        #endregion
    }
}
