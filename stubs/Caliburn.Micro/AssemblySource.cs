// Stand-in for Caliburn.Micro 1.x: AssemblySource, the assemblies searched for views and view models.
using System.Reflection;

namespace Caliburn.Micro
{
    public static class AssemblySource
    {
        /// <summary>
        /// Filled by the bootstrapper from SelectAssemblies.
        /// </summary>
        public static readonly IObservableCollection<Assembly> Instance = new BindableCollection<Assembly>();
    }
}
