/*
 * Wraps one Unity container that Initialize creates once and fills from the default Unity
 * configuration section. GetInstance resolves types from it and needs Initialize to have run
 * first.
 */
using Microsoft.Practices.Unity;
using Microsoft.Practices.Unity.Configuration;
using System;

namespace BriviRen.Framework
{
    public class CALDAVIOUnityServiceLocator : IDisposable
    {
        private IUnityContainer _unityContainer;

        public bool Initialize()
        {
            if (_unityContainer == null)
            {
                _unityContainer = new UnityContainer();
                UnityContainerExtensions.LoadConfiguration(_unityContainer);
            }
            return true;
        }

        public TInstance GetInstance<TInstance>()
        {
            return _unityContainer.Resolve<TInstance>();
        }

        public void Dispose()
        {
        }
    }
}
