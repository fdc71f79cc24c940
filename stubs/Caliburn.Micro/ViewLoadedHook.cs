// Stand-in for Caliburn.Micro 1.x: runs a view model's OnViewLoaded once its WPF view has loaded.
using System;
using System.Windows;

namespace Caliburn.Micro
{
    internal static class ViewLoadedHook
    {
        /// <summary>
        /// Calls onLoaded with the view now if it has loaded already, else on its first Loaded event.
        /// </summary>
        public static void Hook(object view, Action<object> onLoaded)
        {
            var element = (FrameworkElement)view;
            if (element.IsLoaded)
            {
                onLoaded(element);
                return;
            }

            RoutedEventHandler handler = null;
            handler = (sender, e) =>
            {
                element.Loaded -= handler;
                onLoaded(element);
            };
            element.Loaded += handler;
        }
    }
}
