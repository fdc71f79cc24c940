// Stand-in for Unity 2 (Microsoft.Practices.Unity): only the members this code base needs.
using System;

namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// Decides how long a built object is kept by the container.
    /// </summary>
    public abstract class LifetimeManager
    {
        /// <summary>The kept object, or null when a new one must be built.</summary>
        public abstract object GetValue();

        public abstract void SetValue(object newValue);
    }

    /// <summary>
    /// Keeps the first built object for the life of the container (a singleton); config name
    /// "singleton".
    /// </summary>
    public class ContainerControlledLifetimeManager : LifetimeManager, IDisposable
    {
        private object m_value;

        public override object GetValue()
        {
            return m_value;
        }

        public override void SetValue(object newValue)
        {
            m_value = newValue;
        }

        public void Dispose()
        {
            var disposable = m_value as IDisposable;
            m_value = null;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }

    /// <summary>
    /// Keeps nothing: every Resolve builds a new object; config name "transient".
    /// </summary>
    public class TransientLifetimeManager : LifetimeManager
    {
        public override object GetValue()
        {
            return null;
        }

        public override void SetValue(object newValue)
        {
        }
    }
}
