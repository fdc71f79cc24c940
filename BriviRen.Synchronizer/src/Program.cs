using System.ServiceProcess;


namespace BriviRen.Synchronizer
{
    /// <summary>
    /// Entry point when the Service Control Manager starts the process.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new SyncService() 
			};
            // Blocks until the service stops; it will not work as a plain console run.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
