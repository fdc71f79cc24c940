// Stand-in for Unity 2 (Microsoft.Practices.Unity): only the members this code base calls.
using System;

namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// A dependency injection container: type mappings in, built objects out.
    /// </summary>
    public interface IUnityContainer : IDisposable
    {
        /// <summary>
        /// Maps <paramref name="from"/> (under <paramref name="name"/>, null for the default
        /// mapping) to the class <paramref name="to"/>. A null lifetime manager means a new object
        /// per Resolve; a null injection constructor lets the container pick the constructor.
        /// </summary>
        IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, InjectionConstructor injectionConstructor);

        /// <summary>
        /// Builds (or returns the kept) object for the type and name; throws
        /// ResolutionFailedException when it cannot.
        /// </summary>
        object Resolve(Type type, string name);
    }
}
