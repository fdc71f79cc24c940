using BriviRen.Common.Report;
using BriviRen.Transformer.Report.DTO;
using System;
using System.IO;
using System.Reflection;

namespace BriviRen.Common.Utils
{
    /// <summary>
    /// Creates objects by name from the report libraries that the program loads by file name
    /// (conditions, filters, report providers), and copies objects member by member.
    /// </summary>
    public class InstanceUtils
    {
        /// <summary>
        /// A new T holding the source's public read/write properties and public fields. Events are
        /// not copied, so the copy starts with no subscribers.
        /// </summary>
        public static T Clone<T>(T source) where T : class, new()
        {
            if (source == null)
            {
                return null;
            }

            T copy = new T();
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.GetSetMethod() != null && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(copy, property.GetValue(source, null), null);
                }
            }
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!field.IsInitOnly)
                {
                    field.SetValue(copy, field.GetValue(source));
                }
            }
            return copy;
        }

        /// <summary>
        /// The report's provider: the class named by DisplayClass (with the "Provider" suffix added
        /// when it is missing) in BriviRen.Report.dll. Null when the library has no such class.
        /// </summary>
        public static object GetReportProvider(ReportDTO report)
        {
            if (report == null || string.IsNullOrEmpty(report.DisplayClass))
            {
                return null;
            }

            string className = report.DisplayClass.EndsWith(ReportConstants.REPORT_PROVIDER)
                ? report.DisplayClass
                : report.DisplayClass + ReportConstants.REPORT_PROVIDER;
            return CreateInstance(Constant.REPORT_ASSEMBLY, Constant.REPORT_NAMESPACE, className);
        }

        /// <summary>
        /// The condition control of that name from BriviRen.Report.Condition.dll, or null.
        /// </summary>
        public static object CreateConditionByName(string controlName)
        {
            return CreateInstance(Constant.CONDITION_ASSEMBLY, Constant.CONDITION_NAMESPACE, controlName);
        }

        /// <summary>
        /// The filter control of that name from BriviRen.Report.Filter.dll, or null.
        /// </summary>
        public static object CreateFilterByName(string controlName)
        {
            return CreateInstance(Constant.FILTER_ASSEMBLY, Constant.FILTER_NAMESPACE, controlName);
        }

        /// <summary>
        /// Loads the library from the folder of this assembly (beside the program) and creates
        /// namespaceName.className with its parameterless constructor; null when there is no such
        /// class.
        /// </summary>
        private static object CreateInstance(string assemblyFile, string namespaceName, string className)
        {
            if (string.IsNullOrEmpty(className))
            {
                return null;
            }

            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Assembly assembly = Assembly.LoadFrom(Path.Combine(folder, assemblyFile));
            Type type = assembly.GetType(namespaceName + "." + className);
            if (type == null)
            {
                return null;
            }
            return Activator.CreateInstance(type);
        }
    }
}
