// Stand-in for Enterprise Library 5 Security Application Block: only the members this code base calls.
using System.Security.Principal;

namespace Microsoft.Practices.EnterpriseLibrary.Security
{
    /// <summary>
    /// Decides whether a principal may do what a named context (rule) describes.
    /// </summary>
    public abstract class AuthorizationProvider
    {
        public abstract bool Authorize(IPrincipal principal, string context);
    }
}
