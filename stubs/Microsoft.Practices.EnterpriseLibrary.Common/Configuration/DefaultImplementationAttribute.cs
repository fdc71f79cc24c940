// Stand-in for Enterprise Library 5 Common: names the class that EnterpriseLibraryContainer builds for an interface.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Put on an interface or abstract class of a block to tell
    /// <see cref="EnterpriseLibraryContainer"/> which class to build for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class DefaultImplementationAttribute : Attribute
    {
        public DefaultImplementationAttribute(Type implementationType)
        {
            if (implementationType == null)
            {
                throw new ArgumentNullException("implementationType");
            }
            ImplementationType = implementationType;
        }

        public Type ImplementationType { get; private set; }
    }
}
