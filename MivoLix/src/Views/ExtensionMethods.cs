/*
 * Forces a WPF element to process pending rendering by synchronously invoking an empty delegate at
 * Render priority.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace MivoLix.Views
{
    public static class ExtensionMethods
    {
        private static Action EmptyDelegate = delegate () { };

        public static void Refresh(this UIElement uiElement)
        {
            uiElement.Dispatcher.Invoke(DispatcherPriority.Render, EmptyDelegate);
        }
    }
}
