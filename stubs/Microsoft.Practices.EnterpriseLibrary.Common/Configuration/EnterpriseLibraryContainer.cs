// Stand-in for Enterprise Library 5 Common (EnterpriseLibraryContainer): only the members this code base calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Hands out the application-wide Enterprise Library objects (LogWriter, ICacheManager, ...).
    /// Each requested type is built once, on first request, and then shared by every caller.
    /// </summary>
    public sealed class EnterpriseLibraryContainer
    {
        private static readonly object s_currentLock = new object();
        private static EnterpriseLibraryContainer s_current;

        private readonly object m_lock = new object();
        private readonly Dictionary<Type, object> m_instances = new Dictionary<Type, object>();

        private EnterpriseLibraryContainer()
        {
        }

        /// <summary>
        /// The container of the running program, created on first use.
        /// </summary>
        public static EnterpriseLibraryContainer Current
        {
            get
            {
                lock (s_currentLock)
                {
                    if (s_current == null)
                    {
                        s_current = new EnterpriseLibraryContainer();
                    }
                    return s_current;
                }
            }
        }

        /// <summary>
        /// Returns the shared instance of <typeparamref name="T"/>.
        /// </summary>
        public T GetInstance<T>()
        {
            return (T)GetInstance(typeof(T));
        }

        /// <summary>
        /// Returns the shared instance of a type. An interface or abstract type is built through the
        /// class named by its <see cref="DefaultImplementationAttribute"/>; a class is built through
        /// its parameterless constructor (public or not), which reads the program's configuration.
        /// </summary>
        public object GetInstance(Type serviceType)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }

            lock (m_lock)
            {
                object instance;
                if (!m_instances.TryGetValue(serviceType, out instance))
                {
                    instance = Create(serviceType);
                    m_instances.Add(serviceType, instance);
                }
                return instance;
            }
        }

        private static object Create(Type serviceType)
        {
            Type implementationType = serviceType;
            var attribute = (DefaultImplementationAttribute)Attribute.GetCustomAttribute(
                serviceType, typeof(DefaultImplementationAttribute), false);
            if (attribute != null)
            {
                implementationType = attribute.ImplementationType;
            }

            if (implementationType.IsAbstract || implementationType.IsInterface || !serviceType.IsAssignableFrom(implementationType))
            {
                throw new InvalidOperationException(string.Format(
                    "The Enterprise Library container knows no implementation of '{0}'.", serviceType.FullName));
            }

            ConstructorInfo constructor = implementationType.GetConstructor(
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (constructor == null)
            {
                throw new InvalidOperationException(string.Format(
                    "'{0}' has no parameterless constructor, so the Enterprise Library container cannot build it.",
                    implementationType.FullName));
            }

            try
            {
                return constructor.Invoke(null);
            }
            catch (TargetInvocationException ex)
            {
                Exception cause = ex.InnerException ?? ex;
                throw new InvalidOperationException(string.Format(
                    "Building '{0}' for the Enterprise Library container failed: {1}", serviceType.FullName, cause.Message), cause);
            }
        }
    }
}
