// Stand-in for Enterprise Library 5 Exception Handling Application Block: the `exceptionHandling` section, in a small format of its own.
//
// Declared in App.config as
//   <section name="exceptionHandling"
//            type="Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration.ExceptionHandlingSettings, Microsoft.Practices.EnterpriseLibrary.ExceptionHandling" />
// Format:
//   <exceptionHandling>
//     <exceptionPolicies>
//       <add name="UI Policy">
//         <exceptionTypes>
//           <!-- type: exception type name (assembly-qualified unless it is in mscorlib). For a caught
//                exception the most derived listed type among its type and base types is used; a
//                policy that lists none of them returns true (rethrow).
//                postHandlingAction: None (HandleException returns false), NotifyRethrow (returns
//                true; the default) or ThrowNewException (HandleException throws the exception). -->
//           <add name="All Exceptions" type="System.Exception, mscorlib" postHandlingAction="None">
//             <exceptionHandlers>
//               <!-- type="logging" (or a type name ending in LoggingExceptionHandler) writes the
//                    exception through the Logging block: logCategory (default General), severity
//                    (TraceEventType name, default Error), priority (default 0), eventId (default
//                    100), title. -->
//               <add name="Log" type="logging" logCategory="General" severity="Error" />
//             </exceptionHandlers>
//           </add>
//         </exceptionTypes>
//       </add>
//     </exceptionPolicies>
//   </exceptionHandling>
// Policy names are compared exactly (case-sensitive), as the original block does.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration
{
    /// <summary>
    /// The <c>exceptionHandling</c> section of the program's configuration file.
    /// </summary>
    public class ExceptionHandlingSettings : ConfigurationSection
    {
        public const string SectionName = "exceptionHandling";

        private readonly Dictionary<string, PolicyData> m_policies = new Dictionary<string, PolicyData>(StringComparer.Ordinal);

        /// <summary>
        /// Reads the section from the program's configuration; null when it is not declared.
        /// </summary>
        internal static ExceptionHandlingSettings Load()
        {
            return ConfigurationManager.GetSection(SectionName) as ExceptionHandlingSettings;
        }

        internal PolicyData FindPolicy(string name)
        {
            PolicyData policy;
            return m_policies.TryGetValue(name, out policy) ? policy : null;
        }

        protected override void DeserializeSection(XmlReader reader)
        {
            XElement root = XElement.Load(reader);
            m_policies.Clear();

            foreach (XElement policyElement in Adds(root, "exceptionPolicies"))
            {
                var policy = new PolicyData(Required(policyElement, "name"));
                foreach (XElement typeElement in Adds(policyElement, "exceptionTypes"))
                {
                    string typeName = Required(typeElement, "type");
                    Type exceptionType = Type.GetType(typeName, false);
                    if (exceptionType == null || !typeof(Exception).IsAssignableFrom(exceptionType))
                    {
                        throw new ConfigurationErrorsException(string.Format(
                            "Policy '{0}' lists exception type '{1}', which cannot be loaded or is no exception type.", policy.Name, typeName));
                    }

                    var entry = new ExceptionTypeData(exceptionType, ParseAction(policy.Name, Attr(typeElement, "postHandlingAction")));
                    foreach (XElement handlerElement in Adds(typeElement, "exceptionHandlers"))
                    {
                        entry.Handlers.Add(ParseHandler(policy.Name, handlerElement));
                    }
                    policy.Entries[exceptionType] = entry;
                }
                m_policies[policy.Name] = policy;
            }
        }

        private static PostHandlingAction ParseAction(string policyName, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return PostHandlingAction.NotifyRethrow;
            }
            PostHandlingAction action;
            if (!Enum.TryParse(value, true, out action) || !Enum.IsDefined(typeof(PostHandlingAction), action))
            {
                throw new ConfigurationErrorsException(string.Format(
                    "Policy '{0}' has postHandlingAction '{1}'; use None, NotifyRethrow or ThrowNewException.", policyName, value));
            }
            return action;
        }

        private static ExceptionHandlerData ParseHandler(string policyName, XElement element)
        {
            string name = Required(element, "name");
            string type = Attr(element, "type") ?? string.Empty;
            if (!string.Equals(type, "logging", StringComparison.OrdinalIgnoreCase)
                && type.Split(',')[0].Trim().EndsWith("LoggingExceptionHandler", StringComparison.Ordinal) == false)
            {
                throw new ConfigurationErrorsException(string.Format(
                    "Handler '{0}' of policy '{1}' has type '{2}'; only type=\"logging\" is supported.", name, policyName, type));
            }

            var handler = new ExceptionHandlerData(name);
            handler.Category = Attr(element, "logCategory") ?? "General";
            handler.Title = Attr(element, "title") ?? "Enterprise Library Exception Handling";
            handler.Priority = ParseInt(element, "priority", 0);
            handler.EventId = ParseInt(element, "eventId", 100);
            handler.Severity = TraceEventType.Error;
            string severity = Attr(element, "severity");
            if (!string.IsNullOrEmpty(severity))
            {
                TraceEventType parsed;
                if (!Enum.TryParse(severity, true, out parsed))
                {
                    throw new ConfigurationErrorsException(string.Format(
                        "Handler '{0}' of policy '{1}' has severity '{2}', which is no TraceEventType name.", name, policyName, severity));
                }
                handler.Severity = parsed;
            }
            return handler;
        }

        private static int ParseInt(XElement element, string name, int defaultValue)
        {
            string value = Attr(element, name);
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            int result;
            if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                throw new ConfigurationErrorsException(string.Format(
                    "Attribute '{0}' of <{1}> in section '{2}' must be a whole number, not '{3}'.", name, element.Name.LocalName, SectionName, value));
            }
            return result;
        }

        private static IEnumerable<XElement> Adds(XElement parent, string collectionName)
        {
            foreach (XElement collection in parent.Elements())
            {
                if (collection.Name.LocalName != collectionName)
                {
                    continue;
                }
                foreach (XElement add in collection.Elements())
                {
                    if (add.Name.LocalName == "add")
                    {
                        yield return add;
                    }
                }
            }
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
    }

    internal sealed class PolicyData
    {
        public PolicyData(string name)
        {
            Name = name;
            Entries = new Dictionary<Type, ExceptionTypeData>();
        }

        public string Name { get; private set; }

        public Dictionary<Type, ExceptionTypeData> Entries { get; private set; }

        /// <summary>
        /// The entry of the most derived listed type that the exception type is or derives from.
        /// </summary>
        public ExceptionTypeData FindEntry(Type exceptionType)
        {
            for (Type type = exceptionType; type != null; type = type.BaseType)
            {
                ExceptionTypeData entry;
                if (Entries.TryGetValue(type, out entry))
                {
                    return entry;
                }
            }
            return null;
        }
    }

    internal sealed class ExceptionTypeData
    {
        public ExceptionTypeData(Type exceptionType, PostHandlingAction action)
        {
            ExceptionType = exceptionType;
            PostHandlingAction = action;
            Handlers = new List<ExceptionHandlerData>();
        }

        public Type ExceptionType { get; private set; }

        public PostHandlingAction PostHandlingAction { get; private set; }

        public List<ExceptionHandlerData> Handlers { get; private set; }
    }

    /// <summary>
    /// The logging handler: writes the exception, its stack and inner exceptions as one entry.
    /// </summary>
    internal sealed class ExceptionHandlerData
    {
        public ExceptionHandlerData(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public string Category { get; set; }

        public string Title { get; set; }

        public int Priority { get; set; }

        public int EventId { get; set; }

        public TraceEventType Severity { get; set; }

        public void Handle(Exception exception, string policyName, Guid handlingInstanceId)
        {
            string message = string.Format(
                "HandlingInstanceID: {0}{1}Policy: {2}{1}An exception of type '{3}' occurred and was caught.{1}{4}{1}{5}",
                handlingInstanceId, Environment.NewLine, policyName, exception.GetType().FullName,
                new string('-', 60), exception);
            var entry = new LogEntry(message, Category, Priority, EventId, Severity, Title);
            EnterpriseLibraryContainer.Current.GetInstance<LogWriter>().Write(entry);
        }
    }
}
