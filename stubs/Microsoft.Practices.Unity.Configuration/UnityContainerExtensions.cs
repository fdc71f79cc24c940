// Stand-in for Unity 2 configuration support (Microsoft.Practices.Unity.Configuration): only the members this code base calls.
using System.Configuration;

namespace Microsoft.Practices.Unity.Configuration
{
    public static class UnityContainerExtensions
    {
        /// <summary>
        /// Registers the mappings of the unnamed &lt;container&gt; of the program's <c>unity</c>
        /// configuration section (format in UnityConfigurationSection). Throws
        /// ConfigurationErrorsException when the section or the container is missing or invalid.
        /// </summary>
        public static IUnityContainer LoadConfiguration(this IUnityContainer container)
        {
            var section = ConfigurationManager.GetSection(UnityConfigurationSection.SectionName) as UnityConfigurationSection;
            if (section == null)
            {
                throw new ConfigurationErrorsException(string.Format(
                    "The configuration section '{0}' is missing; declare it with type \"{1}\".",
                    UnityConfigurationSection.SectionName, typeof(UnityConfigurationSection).FullName + ", " + typeof(UnityConfigurationSection).Assembly.GetName().Name));
            }
            section.Configure(container, string.Empty);
            return container;
        }
    }
}
