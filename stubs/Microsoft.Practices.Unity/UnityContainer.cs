// Stand-in for Unity 2 (Microsoft.Practices.Unity): only the members this code base calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// A small container. Resolve looks up the mapping of the requested type and name and builds
    /// the mapped class; an unmapped concrete class is built as well. A class is built through the
    /// registered InjectionConstructor, or else through the public constructor with the most
    /// parameters that the container can all resolve (mapped types and buildable classes, not
    /// strings, numbers or other simple values). IUnityContainer resolves to the container itself.
    /// </summary>
    public class UnityContainer : IUnityContainer
    {
        private readonly object m_lock = new object();
        private readonly Dictionary<string, Registration> m_registrations = new Dictionary<string, Registration>(StringComparer.Ordinal);

        public IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, InjectionConstructor injectionConstructor)
        {
            if (from == null)
            {
                throw new ArgumentNullException("from");
            }
            if (to == null)
            {
                to = from;
            }
            // Open generic types fail this check. This stub therefore cannot map a generic
            // interface definition to a generic class definition, which Unity 2 supports.
            if (!from.IsAssignableFrom(to))
            {
                throw new ArgumentException(string.Format("'{0}' cannot be mapped to '{1}', which does not implement or derive from it.", from.FullName, to.FullName));
            }
            if (to.IsAbstract || to.IsInterface)
            {
                throw new ArgumentException(string.Format("'{0}' cannot be the target of a mapping: it is abstract or an interface.", to.FullName));
            }

            var registration = new Registration(to, lifetimeManager ?? new TransientLifetimeManager(), injectionConstructor);
            lock (m_lock)
            {
                m_registrations[Key(from, name)] = registration;
            }
            return this;
        }

        public object Resolve(Type type, string name)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            return Resolve(type, name, new List<Type>());
        }

        public void Dispose()
        {
            List<Registration> registrations;
            lock (m_lock)
            {
                registrations = new List<Registration>(m_registrations.Values);
                m_registrations.Clear();
            }
            foreach (Registration registration in registrations)
            {
                var disposable = registration.Lifetime as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        private object Resolve(Type type, string name, List<Type> path)
        {
            if (type == typeof(IUnityContainer) && name == null)
            {
                return this;
            }

            Registration registration = Find(type, name);
            if (registration == null)
            {
                // A name without a mapping throws here. Unity 2 builds an unmapped concrete class
                // under any name.
                if (name != null)
                {
                    throw new ResolutionFailedException(type, name, "The container has no mapping of this type under this name.", null);
                }
                if (!IsBuildable(type))
                {
                    throw new ResolutionFailedException(type, name, string.Format(
                        "The type is an interface, an abstract class or a simple value and the container has no mapping for it (path: {0}).",
                        DescribePath(path, type)), null);
                }
                return Build(type, null, type, name, path);
            }

            object kept = registration.Lifetime.GetValue();
            if (kept != null)
            {
                return kept;
            }
            lock (registration)
            {
                kept = registration.Lifetime.GetValue();
                if (kept != null)
                {
                    return kept;
                }
                object built = Build(registration.MapTo, registration.Constructor, type, name, path);
                registration.Lifetime.SetValue(built);
                return built;
            }
        }

        private object Build(Type concrete, InjectionConstructor injection, Type requested, string name, List<Type> path)
        {
            // Unity 2 has no such cycle check, so a circular dependency there ends in a stack
            // overflow instead of this exception.
            if (path.Contains(concrete))
            {
                throw new ResolutionFailedException(requested, name, "Circular dependency: " + DescribePath(path, concrete) + ".", null);
            }

            path.Add(concrete);
            try
            {
                ConstructorInfo constructor;
                object[] arguments;
                if (injection != null)
                {
                    constructor = injection.SelectConstructor(concrete);
                    if (constructor == null)
                    {
                        throw new ResolutionFailedException(requested, name, string.Format(
                            "'{0}' has no public constructor that takes the {1} configured argument(s).", concrete.FullName, injection.Values.Length), null);
                    }
                    arguments = new object[injection.Values.Length];
                    for (int i = 0; i < arguments.Length; i++)
                    {
                        var resolved = injection.Values[i] as ResolvedParameter;
                        arguments[i] = resolved == null
                            ? injection.Values[i]
                            : ResolveArgument(resolved.ParameterType, resolved.Name, constructor.GetParameters()[i], concrete, requested, name, path);
                    }
                }
                else
                {
                    constructor = ChooseConstructor(concrete);
                    if (constructor == null)
                    {
                        throw new ResolutionFailedException(requested, name, string.Format(
                            "'{0}' has no public constructor whose parameters the container can all resolve ({1}; path: {2}).",
                            concrete.FullName, DescribeConstructors(concrete), DescribePath(path, null)), null);
                    }
                    ParameterInfo[] parameters = constructor.GetParameters();
                    arguments = new object[parameters.Length];
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        arguments[i] = ResolveArgument(parameters[i].ParameterType, null, parameters[i], concrete, requested, name, path);
                    }
                }

                try
                {
                    return constructor.Invoke(arguments);
                }
                catch (TargetInvocationException ex)
                {
                    Exception cause = ex.InnerException ?? ex;
                    throw new ResolutionFailedException(requested, name, string.Format(
                        "The constructor of '{0}' threw {1}: {2}", concrete.FullName, cause.GetType().Name, cause.Message), cause);
                }
            }
            finally
            {
                path.RemoveAt(path.Count - 1);
            }
        }

        private object ResolveArgument(Type type, string dependencyName, ParameterInfo parameter, Type concrete, Type requested, string name, List<Type> path)
        {
            try
            {
                return Resolve(type, dependencyName, path);
            }
            catch (ResolutionFailedException ex)
            {
                throw new ResolutionFailedException(requested, name, string.Format(
                    "Parameter '{0}' of the constructor of '{1}' could not be resolved: {2}", parameter.Name, concrete.FullName, ex.Message), ex);
            }
        }

        /// <summary>
        /// The public constructor with the most parameters that can all be resolved, or null.
        /// </summary>
        private ConstructorInfo ChooseConstructor(Type type)
        {
            // Unity 2 takes the constructor with the most parameters whether or not they can be
            // resolved, and throws when two constructors share that count. Here a longer
            // constructor that cannot be resolved is skipped, and the first constructor of equal
            // length wins.
            ConstructorInfo best = null;
            int bestCount = -1;
            foreach (ConstructorInfo constructor in type.GetConstructors())
            {
                ParameterInfo[] parameters = constructor.GetParameters();
                if (parameters.Length <= bestCount)
                {
                    continue;
                }
                var visiting = new HashSet<Type> { type };
                if (AllResolvable(parameters, visiting))
                {
                    best = constructor;
                    bestCount = parameters.Length;
                }
            }
            return best;
        }

        /// <summary>
        /// Names, for each public constructor, the first parameter the container cannot resolve.
        /// </summary>
        private string DescribeConstructors(Type type)
        {
            var parts = new List<string>();
            foreach (ConstructorInfo constructor in type.GetConstructors())
            {
                foreach (ParameterInfo parameter in constructor.GetParameters())
                {
                    if (!CanResolve(parameter.ParameterType, new HashSet<Type> { type }))
                    {
                        parts.Add(string.Format("parameter '{0}' ({1}) cannot be resolved", parameter.Name, parameter.ParameterType.Name));
                        break;
                    }
                }
            }
            return parts.Count == 0 ? "it has no public constructor" : string.Join("; ", parts);
        }

        private bool AllResolvable(ParameterInfo[] parameters, HashSet<Type> visiting)
        {
            foreach (ParameterInfo parameter in parameters)
            {
                if (!CanResolve(parameter.ParameterType, visiting))
                {
                    return false;
                }
            }
            return true;
        }

        private bool CanResolve(Type type, HashSet<Type> visiting)
        {
            if (type == typeof(IUnityContainer) || Find(type, null) != null)
            {
                return true;
            }
            if (!IsBuildable(type) || visiting.Contains(type))
            {
                return false;
            }

            visiting.Add(type);
            try
            {
                foreach (ConstructorInfo constructor in type.GetConstructors())
                {
                    if (AllResolvable(constructor.GetParameters(), visiting))
                    {
                        return true;
                    }
                }
                return false;
            }
            finally
            {
                visiting.Remove(type);
            }
        }

        /// <summary>
        /// True for a class the container may build without a mapping.
        /// </summary>
        private static bool IsBuildable(Type type)
        {
            return type.IsClass
                && !type.IsAbstract
                && !type.IsArray
                && !type.ContainsGenericParameters
                && type != typeof(string)
                && type != typeof(object)
                && !typeof(Delegate).IsAssignableFrom(type)
                && type.GetConstructors().Length > 0;
        }

        private Registration Find(Type type, string name)
        {
            lock (m_lock)
            {
                Registration registration;
                return m_registrations.TryGetValue(Key(type, name), out registration) ? registration : null;
            }
        }

        private static string Key(Type type, string name)
        {
            return type.AssemblyQualifiedName + "|" + (name ?? string.Empty);
        }

        private static string DescribePath(List<Type> path, Type last)
        {
            var names = new List<string>();
            foreach (Type type in path)
            {
                names.Add(type.Name);
            }
            if (last != null)
            {
                names.Add(last.Name);
            }
            return names.Count == 0 ? "requested directly" : string.Join(" -> ", names);
        }

        private sealed class Registration
        {
            public Registration(Type mapTo, LifetimeManager lifetime, InjectionConstructor constructor)
            {
                MapTo = mapTo;
                Lifetime = lifetime;
                Constructor = constructor;
            }

            public Type MapTo { get; private set; }

            public LifetimeManager Lifetime { get; private set; }

            public InjectionConstructor Constructor { get; private set; }
        }
    }
}
