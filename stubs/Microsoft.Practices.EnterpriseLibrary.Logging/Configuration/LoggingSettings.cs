// Stand-in for Enterprise Library 5 Logging Application Block: the `loggingConfiguration` section, in a small format of its own.
//
// Declared in App.config as
//   <section name="loggingConfiguration"
//            type="Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.LoggingSettings, Microsoft.Practices.EnterpriseLibrary.Logging" />
// Format:
//   <loggingConfiguration defaultCategory="General">
//     <formatters>                                    (optional, named templates)
//       <add name="Text" template="{timestamp} [{category}] {severity}: {message}" />
//     </formatters>
//     <listeners>
//       <!-- type="trace" writes through System.Diagnostics.Trace; any other type (or none) is a
//            file listener and needs fileName (relative paths are taken from the program folder,
//            %VARIABLES% are expanded). template= or formatter= (name above) sets the line format. -->
//       <add name="RmsLog" fileName="Logs\rms.log" template="{timestamp} [{category}] {severity}: {message}" />
//       <add name="Debug" type="trace" />
//     </listeners>
//     <categorySources>
//       <!-- listeners: comma-separated listener names (or child <listeners><add name="..."/></listeners>);
//            switchValue: System.Diagnostics.SourceLevels name (All (default), Off, Critical, Error,
//            Warning, Information, Verbose) that filters on the entry's severity. -->
//       <add name="General" listeners="RmsLog" switchValue="All" />
//       <add name="Promotion" listeners="RmsLog,Debug" />
//     </categorySources>
//   </loggingConfiguration>
// Template tokens: {timestamp} (yyyy-MM-dd HH:mm:ss.fff, local), {category}, {severity}, {priority},
// {eventid}, {title}, {message}, {thread}, {newline}, {tab}.
// Routing: an entry without category goes to defaultCategory; a category that is not configured also
// goes to defaultCategory's listeners; if that is not configured either, or there is no section at all,
// lines go to log.txt in the program folder.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    /// <summary>
    /// The <c>loggingConfiguration</c> section of the program's configuration file.
    /// </summary>
    public class LoggingSettings : ConfigurationSection
    {
        public const string SectionName = "loggingConfiguration";

        internal const string DefaultTemplate = "{timestamp} [{category}] {severity}: {message}";

        private readonly List<ListenerSettings> m_listeners = new List<ListenerSettings>();
        private readonly List<CategorySettings> m_categories = new List<CategorySettings>();

        public LoggingSettings()
        {
            DefaultCategory = "General";
        }

        /// <summary>
        /// Category used for entries written without one.
        /// </summary>
        public string DefaultCategory { get; private set; }

        internal IList<ListenerSettings> Listeners
        {
            get { return m_listeners; }
        }

        internal IList<CategorySettings> Categories
        {
            get { return m_categories; }
        }

        /// <summary>
        /// Reads the section from the program's configuration; null when it is not declared.
        /// </summary>
        internal static LoggingSettings Load()
        {
            return ConfigurationManager.GetSection(SectionName) as LoggingSettings;
        }

        protected override void DeserializeSection(XmlReader reader)
        {
            XElement root = XElement.Load(reader);
            m_listeners.Clear();
            m_categories.Clear();

            string defaultCategory = Attr(root, "defaultCategory");
            if (!string.IsNullOrEmpty(defaultCategory))
            {
                DefaultCategory = defaultCategory;
            }

            var templates = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (XElement add in Adds(root, "formatters"))
            {
                templates[Required(add, "name")] = Required(add, "template");
            }

            foreach (XElement add in Adds(root, "listeners"))
            {
                var listener = new ListenerSettings();
                listener.Name = Required(add, "name");
                listener.IsTrace = string.Equals(Attr(add, "type"), "trace", StringComparison.OrdinalIgnoreCase);
                listener.FileName = Attr(add, "fileName");
                if (!listener.IsTrace && string.IsNullOrEmpty(listener.FileName))
                {
                    throw new ConfigurationErrorsException(string.Format(
                        "Listener '{0}' of section '{1}' needs a fileName (or type=\"trace\").", listener.Name, SectionName));
                }

                listener.Template = Attr(add, "template");
                string formatter = Attr(add, "formatter");
                if (listener.Template == null && !string.IsNullOrEmpty(formatter))
                {
                    string template;
                    if (!templates.TryGetValue(formatter, out template))
                    {
                        throw new ConfigurationErrorsException(string.Format(
                            "Listener '{0}' names formatter '{1}', which section '{2}' does not define.", listener.Name, formatter, SectionName));
                    }
                    listener.Template = template;
                }
                if (listener.Template == null)
                {
                    listener.Template = DefaultTemplate;
                }
                m_listeners.Add(listener);
            }

            foreach (XElement add in Adds(root, "categorySources"))
            {
                var category = new CategorySettings();
                category.Name = Required(add, "name");
                category.Levels = SourceLevels.All;
                string switchValue = Attr(add, "switchValue");
                if (!string.IsNullOrEmpty(switchValue))
                {
                    SourceLevels levels;
                    if (!Enum.TryParse(switchValue, true, out levels))
                    {
                        throw new ConfigurationErrorsException(string.Format(
                            "Category '{0}' has switchValue '{1}', which is no SourceLevels name.", category.Name, switchValue));
                    }
                    category.Levels = levels;
                }

                string names = Attr(add, "listeners");
                if (!string.IsNullOrEmpty(names))
                {
                    foreach (string name in names.Split(','))
                    {
                        if (name.Trim().Length > 0)
                        {
                            category.ListenerNames.Add(name.Trim());
                        }
                    }
                }
                foreach (XElement child in Adds(add, "listeners"))
                {
                    category.ListenerNames.Add(Required(child, "name"));
                }

                foreach (string name in category.ListenerNames)
                {
                    if (!m_listeners.Exists(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase)))
                    {
                        throw new ConfigurationErrorsException(string.Format(
                            "Category '{0}' names listener '{1}', which section '{2}' does not define.", category.Name, name, SectionName));
                    }
                }
                m_categories.Add(category);
            }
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

    internal sealed class ListenerSettings
    {
        public string Name;
        public bool IsTrace;
        public string FileName;
        public string Template;
    }

    internal sealed class CategorySettings
    {
        public string Name;
        public SourceLevels Levels;
        public readonly List<string> ListenerNames = new List<string>();
    }
}
