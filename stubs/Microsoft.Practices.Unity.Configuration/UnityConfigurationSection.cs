// Stand-in for Unity 2 configuration support (Microsoft.Practices.Unity.Configuration): the `unity` section, the subset of the Unity 2 schema this code base needs.
//
// Declared in App.config as
//   <section name="unity" type="Microsoft.Practices.Unity.Configuration.UnityConfigurationSection, Microsoft.Practices.Unity.Configuration" />
// Format (the xmlns of the real schema may be present or not):
//   <unity xmlns="http://schemas.microsoft.com/practices/2010/unity">
//     <alias alias="ISSMMasterDataService" type="BriviRen.Services.MasterDataServices.ISSMMasterDataService, BriviRen.Services" />
//     <assembly name="BriviRen.Services" />                          short type names are looked up in
//     <namespace name="BriviRen.Services.MasterDataServices" />      every namespace x assembly listed
//     <container>                                                    the unnamed one is loaded
//       <register type="ISSMMasterDataService" mapTo="CALDAVIOMasterDataService" [name="..."]>
//         <lifetime type="singleton" />                             singleton | transient | a LifetimeManager type
//         <constructor>                                             optional; <constructor /> = parameterless
//           <param name="endpointConfigurationName" value="MasterWS" />   constant, converted to the parameter type
//           <param name="ruleDataProvider" />                             resolved by parameter type
//           <param name="other" dependencyName="x" />                    resolved under a mapping name
//         </constructor>
//       </register>
//     </container>
//   </unity>
// A type is an alias, a type name that Type.GetType finds (assembly-qualified, or in mscorlib), or a
// short or namespace-relative name found through the <namespace>/<assembly> lists. Without mapTo the
// type is registered to itself (useful to make it a singleton).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Practices.Unity.Configuration
{
    /// <summary>
    /// The <c>unity</c> section of the program's configuration file.
    /// </summary>
    public class UnityConfigurationSection : ConfigurationSection
    {
        public const string SectionName = "unity";

        private readonly Dictionary<string, string> m_aliases = new Dictionary<string, string>(StringComparer.Ordinal);
        private readonly List<string> m_namespaces = new List<string>();
        private readonly List<string> m_assemblies = new List<string>();
        private readonly Dictionary<string, List<RegisterData>> m_containers = new Dictionary<string, List<RegisterData>>(StringComparer.Ordinal);

        protected override void DeserializeSection(XmlReader reader)
        {
            XElement root = XElement.Load(reader);
            m_aliases.Clear();
            m_namespaces.Clear();
            m_assemblies.Clear();
            m_containers.Clear();

            foreach (XElement element in root.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "alias":
                        // Only aliases declared in the file exist here. Unity 2 also predefines
                        // aliases for common system types such as int and string, and FindType
                        // cannot find those unless the file declares them.
                        m_aliases[Required(element, "alias")] = Required(element, "type");
                        break;
                    case "namespace":
                        m_namespaces.Add(Required(element, "name"));
                        break;
                    case "assembly":
                        m_assemblies.Add(Required(element, "name"));
                        break;
                    case "container":
                        string name = Attr(element, "name") ?? string.Empty;
                        if (m_containers.ContainsKey(name))
                        {
                            throw new ConfigurationErrorsException(string.Format("Section '{0}' defines container '{1}' twice.", SectionName, name));
                        }
                        m_containers.Add(name, ParseContainer(element));
                        break;
                    // The extension named by sectionExtension is not loaded. Unity 2 loads it so
                    // that the elements it adds become valid, while here any such element still
                    // throws as unsupported.
                    case "sectionExtension":
                        break;
                    default:
                        throw Unsupported(element);
                }
            }
        }

        /// <summary>
        /// Registers the mappings of the named container element in <paramref name="container"/>.
        /// </summary>
        internal void Configure(IUnityContainer container, string containerName)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            List<RegisterData> registrations;
            if (!m_containers.TryGetValue(containerName ?? string.Empty, out registrations))
            {
                throw new ConfigurationErrorsException(string.Format(
                    "Section '{0}' has no <container{1}> element.", SectionName,
                    string.IsNullOrEmpty(containerName) ? string.Empty : " name=\"" + containerName + "\""));
            }

            foreach (RegisterData data in registrations)
            {
                Type from = ResolveType(data.TypeName);
                Type to = data.MapToName == null ? from : ResolveType(data.MapToName);
                LifetimeManager lifetime = CreateLifetime(data.LifetimeTypeName);
                InjectionConstructor constructor = data.Parameters == null ? null : CreateConstructor(to, data.Parameters);
                container.RegisterType(from, to, data.Name, lifetime, constructor);
            }
        }

        private static List<RegisterData> ParseContainer(XElement containerElement)
        {
            var registrations = new List<RegisterData>();
            foreach (XElement element in containerElement.Elements())
            {
                if (element.Name.LocalName != "register")
                {
                    // Only register is accepted inside a container. Unity 2 also accepts elements
                    // such as instance and extension, which throw here.
                    throw Unsupported(element);
                }

                var data = new RegisterData();
                data.TypeName = Required(element, "type");
                data.MapToName = Attr(element, "mapTo");
                data.Name = Attr(element, "name");
                foreach (XElement child in element.Elements())
                {
                    switch (child.Name.LocalName)
                    {
                        case "lifetime":
                            data.LifetimeTypeName = Required(child, "type");
                            break;
                        case "constructor":
                            data.Parameters = new List<ParamData>();
                            foreach (XElement param in child.Elements())
                            {
                                if (param.Name.LocalName != "param")
                                {
                                    throw Unsupported(param);
                                }
                                data.Parameters.Add(ParseParam(param));
                            }
                            break;
                        default:
                            // The property and method injection elements of Unity 2 are not
                            // supported and throw here.
                            throw Unsupported(child);
                    }
                }
                registrations.Add(data);
            }
            return registrations;
        }

        private static ParamData ParseParam(XElement element)
        {
            var param = new ParamData();
            param.Name = Required(element, "name");
            param.Value = Attr(element, "value");
            // A type attribute on param is ignored here, so constructors are told apart only by
            // parameter count and names, unlike Unity 2, which uses that attribute to pick an
            // overload.
            param.DependencyName = Attr(element, "dependencyName");
            foreach (XElement child in element.Elements())
            {
                switch (child.Name.LocalName)
                {
                    case "value":
                        param.Value = Required(child, "value");
                        break;
                    case "dependency":
                        param.DependencyName = Attr(child, "name");
                        break;
                    default:
                        throw Unsupported(child);
                }
            }
            return param;
        }

        private InjectionConstructor CreateConstructor(Type type, List<ParamData> parameters)
        {
            foreach (ConstructorInfo constructor in type.GetConstructors())
            {
                ParameterInfo[] infos = constructor.GetParameters();
                if (infos.Length != parameters.Count)
                {
                    continue;
                }

                var values = new object[infos.Length];
                bool matches = true;
                for (int i = 0; i < infos.Length && matches; i++)
                {
                    ParamData param = parameters.Find(p => p.Name == infos[i].Name);
                    if (param == null)
                    {
                        matches = false;
                    }
                    else if (param.Value != null)
                    {
                        values[i] = ConvertValue(param.Value, infos[i], type);
                    }
                    else
                    {
                        values[i] = new ResolvedParameter(infos[i].ParameterType, param.DependencyName);
                    }
                }
                if (matches)
                {
                    return new InjectionConstructor(values);
                }
            }

            var names = new List<string>();
            foreach (ParamData param in parameters)
            {
                names.Add(param.Name);
            }
            throw new ConfigurationErrorsException(string.Format(
                "'{0}' has no public constructor with exactly the parameters ({1}) configured in section '{2}'.",
                type.FullName, string.Join(", ", names), SectionName));
        }

        private static object ConvertValue(string value, ParameterInfo parameter, Type owner)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(parameter.ParameterType);
            try
            {
                return converter.ConvertFromInvariantString(value);
            }
            catch (Exception ex)
            {
                throw new ConfigurationErrorsException(string.Format(
                    "Value '{0}' for parameter '{1}' of '{2}' cannot be converted to {3}: {4}",
                    value, parameter.Name, owner.FullName, parameter.ParameterType.Name, ex.Message), ex);
            }
        }

        private LifetimeManager CreateLifetime(string typeName)
        {
            // Only the singleton and transient names are built in here. Unity 2 also knows names
            // such as perthread and external, which fail here because this stub has no such
            // lifetime managers.
            if (typeName == null || string.Equals(typeName, "transient", StringComparison.OrdinalIgnoreCase))
            {
                return new TransientLifetimeManager();
            }
            if (string.Equals(typeName, "singleton", StringComparison.OrdinalIgnoreCase))
            {
                return new ContainerControlledLifetimeManager();
            }

            Type type = FindType(typeName) ?? typeof(LifetimeManager).Assembly.GetType(typeof(LifetimeManager).Namespace + "." + typeName, false);
            if (type == null || !typeof(LifetimeManager).IsAssignableFrom(type) || type.IsAbstract)
            {
                throw new ConfigurationErrorsException(string.Format(
                    "Lifetime type '{0}' is neither singleton, transient nor a LifetimeManager class.", typeName));
            }
            return (LifetimeManager)Activator.CreateInstance(type);
        }

        private Type ResolveType(string typeName)
        {
            Type type = FindType(typeName);
            if (type == null)
            {
                throw new ConfigurationErrorsException(string.Format(
                    "The type name or alias '{0}' of section '{1}' could not be resolved; check the alias, namespace and assembly entries.",
                    typeName, SectionName));
            }
            return type;
        }

        private Type FindType(string typeName)
        {
            string aliased;
            if (m_aliases.TryGetValue(typeName, out aliased))
            {
                typeName = aliased;
            }

            Type type = Type.GetType(typeName, false);
            if (type != null || typeName.IndexOf(',') >= 0)
            {
                return type;
            }

            foreach (string assembly in m_assemblies)
            {
                type = Type.GetType(typeName + ", " + assembly, false);
                if (type != null)
                {
                    return type;
                }
                foreach (string ns in m_namespaces)
                {
                    type = Type.GetType(ns + "." + typeName + ", " + assembly, false);
                    if (type != null)
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        private static ConfigurationErrorsException Unsupported(XElement element)
        {
            return new ConfigurationErrorsException(string.Format(
                "Element <{0}> inside <{1}> is not supported in section '{2}'.",
                element.Name.LocalName, element.Parent == null ? SectionName : element.Parent.Name.LocalName, SectionName));
        }

        private static string Attr(XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        private static string Required(XElement element, string name)
        {
            string value = Attr(element, name);
            if (string.IsNullOrEmpty(value))
            {
                throw new ConfigurationErrorsException(string.Format(
                    "Element <{0}> of section '{1}' needs the attribute '{2}'.", element.Name.LocalName, SectionName, name));
            }
            return value;
        }

        private sealed class RegisterData
        {
            public string TypeName;
            public string MapToName;
            public string Name;
            public string LifetimeTypeName;
            public List<ParamData> Parameters;
        }

        private sealed class ParamData
        {
            public string Name;
            public string Value;
            public string DependencyName;
        }
    }
}
