using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;
using System.Windows;

namespace BriviRen.Framework
{
    /// <summary>
    /// Holds one lazily created, initialised CALDAVIOUnityServiceLocator; creation is not locked.
    /// </summary>
    public class CALDAVIOUnityContainer
    {
        static CALDAVIOUnityServiceLocator _Current = null;
        /// <summary>
        /// Property that returns the instance
        /// </summary>
        public static CALDAVIOUnityServiceLocator Current
        {
            get
            {
                if (_Current == null)
                {
                    _Current = new CALDAVIOUnityServiceLocator();
                    _Current.Initialize();
                }
                return _Current;
            }
        }
    }
}
