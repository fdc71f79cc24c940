// Stand-in for Caliburn.Micro 1.x: ViewLocator, which finds the view of a view model by naming convention.
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    /// <summary>
    /// Locates views: by default the view of "Shop.CustomerViewModel" is "Shop.CustomerView" (every
    /// "Model" removed), searched in AssemblySource.Instance; with a context, "Shop.Customer.{context}".
    /// </summary>
    public static class ViewLocator
    {
        /// <summary>
        /// Returns the view type for a model type, display location and context, or null.
        /// </summary>
        public static Func<Type, DependencyObject, object, Type> LocateTypeForModelType = (modelType, displayLocation, context) =>
        {
            var viewTypeName = modelType.FullName.Replace("Model", string.Empty);
            if (context != null)
            {
                viewTypeName = viewTypeName.Remove(viewTypeName.Length - 4, 4);
                viewTypeName = viewTypeName + "." + context;
            }

            return AssemblySource.Instance
                .SelectMany(GetExportedTypes)
                .FirstOrDefault(x => x.FullName == viewTypeName);
        };

        /// <summary>
        /// Returns the view for a model type, display location and context.
        /// </summary>
        public static Func<Type, DependencyObject, object, UIElement> LocateForModelType = (modelType, displayLocation, context) =>
        {
            var viewType = LocateTypeForModelType(modelType, displayLocation, context);
            return viewType == null
                ? new TextBlock { Text = string.Format("Cannot find view for {0}.", modelType) }
                : GetOrCreateViewType(viewType);
        };

        /// <summary>
        /// Returns the view for a model: the view it already has for the context, else a new one.
        /// </summary>
        public static Func<object, DependencyObject, object, UIElement> LocateForModel = (model, displayLocation, context) =>
        {
            var viewAware = model as IViewAware;
            if (viewAware != null)
            {
                var view = viewAware.GetView(context) as UIElement;
                if (view != null && !(view is Window) && !GeneratedViews.IsGenerated(view))
                {
                    return view;
                }
            }

            return LocateForModelType(model.GetType(), displayLocation, context);
        };

        /// <summary>
        /// Returns the container's instance of the view type, else a new instance.
        /// </summary>
        public static Func<Type, UIElement> GetOrCreateViewType = viewType =>
        {
            var view = IoC.GetAllInstances(viewType).FirstOrDefault() as UIElement;
            if (view != null)
            {
                InitializeComponent(view);
                return view;
            }

            if (viewType.IsInterface || viewType.IsAbstract || !typeof(UIElement).IsAssignableFrom(viewType))
            {
                return new TextBlock { Text = string.Format("Cannot create {0}.", viewType.FullName) };
            }

            var newInstance = (UIElement)Activator.CreateInstance(viewType);
            InitializeComponent(newInstance);
            return newInstance;
        };

        /// <summary>
        /// Calls the view's InitializeComponent when it has one.
        /// </summary>
        public static void InitializeComponent(object element)
        {
            var method = element.GetType().GetMethod("InitializeComponent", BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(element, null);
            }
        }

        private static Type[] GetExportedTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetExportedTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(x => x != null).ToArray();
            }
        }
    }
}
