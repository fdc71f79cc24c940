/*
 * Lets the .NET installer tools register the process as an automatically starting Windows service
 * under LocalSystem, with a fixed service name, display name and description.
 */
using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.Configuration.Install;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace BriviRen.Synchronizer
{
    [RunInstaller(true)]
    public class SyncSvcInstaller : Installer
    {
        public SyncSvcInstaller()
        {
            try
            {
                ServiceProcessInstaller processInstaller = new ServiceProcessInstaller();
                ServiceInstaller serviceInstaller = new ServiceInstaller();
                
                // LocalSystem needs no credentials, which is why the user name and password are
                // set to null.
                processInstaller.Account = ServiceAccount.LocalSystem;
                processInstaller.Username = null;
                processInstaller.Password = null;
                serviceInstaller.DisplayName = "BriviRen-RMS Data Synchronization";
                serviceInstaller.Description = "The service is responsible for synchronizing data between local database with web service server.";
                serviceInstaller.StartType = ServiceStartMode.Automatic;
                // ServiceName is the key Windows uses to identify the service.
                serviceInstaller.ServiceName = "BriviRen-DataSync-VALVORIA";
                
                Installers.Add(processInstaller);
                Installers.Add(serviceInstaller);
            }
            catch (System.Exception ex)
            {
                // The constructor rethrows only when the Security Policy asks for it. Otherwise
                // the installer is left without its service installers.
                if (ExceptionPolicy.HandleException(ex, "Security Policy"))
                {
                    throw;
                }
            }
        }
    }
}
