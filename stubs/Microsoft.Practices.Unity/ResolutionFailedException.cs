// Stand-in for Unity 2 (Microsoft.Practices.Unity): only the members this code base needs.
using System;

namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// Thrown by Resolve when the requested object cannot be built.
    /// </summary>
    [Serializable]
    public class ResolutionFailedException : Exception
    {
        public ResolutionFailedException(Type typeRequested, string nameRequested, string message, Exception innerException)
            : base(string.Format(
                "Resolution of the dependency failed, type = \"{0}\", name = \"{1}\". {2}",
                typeRequested == null ? "(null)" : typeRequested.FullName, nameRequested ?? "(none)", message), innerException)
        {
            TypeRequested = typeRequested == null ? null : typeRequested.FullName;
            NameRequested = nameRequested;
        }

        public string TypeRequested { get; private set; }

        public string NameRequested { get; private set; }
    }
}
