// Stand-in for Unity 2 (Microsoft.Practices.Unity): only the members this code base needs.
using System;
using System.Reflection;

namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// Names the constructor to call by its argument list: each value is passed as is, except a
    /// <see cref="ResolvedParameter"/>, which the container resolves.
    /// </summary>
    public class InjectionConstructor
    {
        private readonly object[] m_values;

        public InjectionConstructor(params object[] parameterValues)
        {
            m_values = parameterValues ?? new object[0];
        }

        internal object[] Values
        {
            get { return m_values; }
        }

        /// <summary>
        /// The first public constructor of <paramref name="type"/> that takes these values, or null.
        /// </summary>
        internal ConstructorInfo SelectConstructor(Type type)
        {
            foreach (ConstructorInfo constructor in type.GetConstructors())
            {
                ParameterInfo[] parameters = constructor.GetParameters();
                if (parameters.Length != m_values.Length)
                {
                    continue;
                }

                bool matches = true;
                for (int i = 0; i < parameters.Length && matches; i++)
                {
                    Type parameterType = parameters[i].ParameterType;
                    object value = m_values[i];
                    var resolved = value as ResolvedParameter;
                    if (resolved != null)
                    {
                        matches = parameterType.IsAssignableFrom(resolved.ParameterType);
                    }
                    else if (value == null)
                    {
                        matches = !parameterType.IsValueType || Nullable.GetUnderlyingType(parameterType) != null;
                    }
                    else
                    {
                        matches = parameterType.IsInstanceOfType(value);
                    }
                }
                if (matches)
                {
                    return constructor;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A constructor argument that the container resolves (default mapping, or the named one).
    /// </summary>
    public class ResolvedParameter
    {
        public ResolvedParameter(Type parameterType)
            : this(parameterType, null)
        {
        }

        public ResolvedParameter(Type parameterType, string name)
        {
            if (parameterType == null)
            {
                throw new ArgumentNullException("parameterType");
            }
            ParameterType = parameterType;
            Name = name;
        }

        public Type ParameterType { get; private set; }

        public string Name { get; private set; }
    }
}
