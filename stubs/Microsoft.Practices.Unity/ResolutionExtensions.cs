// Stand-in for Unity 2 (Microsoft.Practices.Unity): the generic Resolve that this code base calls.
// (The real block keeps these in a class named UnityContainerExtensions; here that name belongs only
// to Microsoft.Practices.Unity.Configuration, so callers that import both namespaces and write
// UnityContainerExtensions.LoadConfiguration(...) are not ambiguous.)
namespace Microsoft.Practices.Unity
{
    public static class ResolutionExtensions
    {
        /// <summary>
        /// Resolves the default mapping of <typeparamref name="T"/>.
        /// </summary>
        public static T Resolve<T>(this IUnityContainer container)
        {
            return (T)container.Resolve(typeof(T), null);
        }
    }
}
