/*
 * Replaces Caliburn's view lookup. A view type name is built from the model type, then the
 * exported types of the scanned assemblies are searched for an exact full-name match. When no type
 * matches, a TextBlock naming the missing type is shown instead.
 */
using Caliburn.Micro;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MivoLix
{
    public static class ViewLocatorConfigurator
    {
        public static void Configure()
        {
            ViewLocator.LocateForModelType = (modelType, displayLocation, context) =>
            {
                string viewTypeName;
                var useViews = modelType.GetCustomAttributes(typeof(UseViewAttribute), inherit: true).Cast<UseViewAttribute>();
                // Exactly one UseView attribute selects its ViewName in the model's namespace with
                // "Model" removed, e.g. MivoLix.ViewModels gives MivoLix.Views.OrderPanel.
                if (useViews.Count() == 1)
                {
                    viewTypeName = modelType.Namespace.Replace("Model", string.Empty) + "." + useViews.First().ViewName;
                }
                else
                {
                    // Every "Model" is removed: MivoLix.ViewModels.CustomerViewModel gives
                    // MivoLix.Views.CustomerView.
                    viewTypeName = modelType.FullName.Replace("Model", string.Empty);
                    if (context != null)
                    {
                        // With a context, the trailing "View" is dropped and the context appended:
                        // context Edit gives MivoLix.Views.Customer.Edit.
                        viewTypeName = viewTypeName.Remove(viewTypeName.Length - 4, 4);
                        viewTypeName += "." + context?.ToString();
                    }
                }

                var viewType = AssemblySource.Instance.SelectMany(assembly => assembly.GetExportedTypes())
                                                      .Select(type => new { type, assembly = type.Assembly })
                                                      .Where(a => a.type.FullName == viewTypeName)
                                                      .Select(a => a.type)
                                                      .FirstOrDefault();

                if (viewType != null)
                    return ViewLocator.GetOrCreateViewType(viewType);

                return new TextBlock { Text = string.Format("{0} not found.", viewTypeName) };
            };
        }
    }
}
