// Stand-in for Caliburn.Micro 1.x: Bootstrapper and Bootstrapper<TRootModel>, which start the application.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace Caliburn.Micro
{
    /// <summary>
    /// Starts the framework when it is created (usually as a resource of App.xaml): captures the UI
    /// dispatcher, fills AssemblySource from SelectAssemblies, hooks the application's Startup,
    /// Exit and unhandled-exception events, runs Configure and points IoC at GetInstance,
    /// GetAllInstances and BuildUp. On Startup it shows the root view.
    /// </summary>
    public class Bootstrapper
    {
        private readonly bool useApplication;
        private bool isInitialized;

        public Bootstrapper(bool useApplication = true)
        {
            this.useApplication = useApplication;
            Start();
        }

        /// <summary>
        /// The application whose events the bootstrapper handles.
        /// </summary>
        protected Application Application { get; set; }

        protected virtual void Start()
        {
            if (isInitialized)
            {
                return;
            }

            isInitialized = true;

            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }

            StartRuntime();
        }

        protected virtual void StartRuntime()
        {
            Execute.InitializeWithDispatcher();

            AssemblySource.Instance.AddRange(SelectAssemblies().Where(x => x != null && !AssemblySource.Instance.Contains(x)));

            if (useApplication)
            {
                Application = Application.Current;
                PrepareApplication();
            }

            Configure();
            IoC.GetInstance = GetInstance;
            IoC.GetAllInstances = GetAllInstances;
            IoC.BuildUp = BuildUp;
        }

        /// <summary>
        /// Hooks the application's Startup, Exit and DispatcherUnhandledException events.
        /// </summary>
        protected virtual void PrepareApplication()
        {
            if (Application == null)
            {
                return;
            }

            Application.Startup += OnStartup;
            Application.DispatcherUnhandledException += OnUnhandledException;
            Application.Exit += OnExit;
        }

        /// <summary>
        /// Sets up the container; AssemblySource is filled already.
        /// </summary>
        protected virtual void Configure()
        {
        }

        /// <summary>
        /// The assemblies searched for views and view models; by default the entry assembly.
        /// </summary>
        protected virtual IEnumerable<Assembly> SelectAssemblies()
        {
            return new[] { Assembly.GetEntryAssembly() };
        }

        protected virtual object GetInstance(Type service, string key)
        {
            return Activator.CreateInstance(service);
        }

        protected virtual IEnumerable<object> GetAllInstances(Type service)
        {
            return new[] { Activator.CreateInstance(service) };
        }

        protected virtual void BuildUp(object instance)
        {
        }

        protected virtual void OnStartup(object sender, StartupEventArgs e)
        {
            DisplayRootView();
        }

        /// <summary>
        /// Shows the first view; the default shows nothing.
        /// </summary>
        protected virtual void DisplayRootView()
        {
        }

        protected virtual void OnExit(object sender, EventArgs e)
        {
        }

        protected virtual void OnUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
        }
    }

    /// <summary>
    /// A bootstrapper whose root view is the view of TRootModel, shown in a window.
    /// </summary>
    public class Bootstrapper<TRootModel> : Bootstrapper
    {
        public Bootstrapper(bool useApplication = true)
            : base(useApplication)
        {
        }

        protected override void DisplayRootView()
        {
            var windowManager = IoC.Get<IWindowManager>();
            windowManager.ShowWindow(IoC.Get<TRootModel>());
        }
    }
}
