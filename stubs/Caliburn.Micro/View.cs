// Stand-in for Caliburn.Micro 1.x: the View.Model attached property, which shows a view model in a
// content control through the view that ViewLocator finds for it.
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    public static class View
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.RegisterAttached(
            "Model", typeof(object), typeof(View), new PropertyMetadata(null, OnModelChanged));

        public static readonly DependencyProperty ContextProperty = DependencyProperty.RegisterAttached(
            "Context", typeof(object), typeof(View), new PropertyMetadata(null));

        public static void SetModel(DependencyObject d, object value)
        {
            d.SetValue(ModelProperty, value);
        }

        public static object GetModel(DependencyObject d)
        {
            return d.GetValue(ModelProperty);
        }

        public static void SetContext(DependencyObject d, object value)
        {
            d.SetValue(ContextProperty, value);
        }

        public static object GetContext(DependencyObject d)
        {
            return d.GetValue(ContextProperty);
        }

        /// <summary>
        /// A new model replaces the content of the host with the model's view, bound to it; a null
        /// model empties the host.
        /// </summary>
        private static void OnModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var host = d as ContentControl;
            if (host == null || ReferenceEquals(e.OldValue, e.NewValue))
            {
                return;
            }
            if (e.NewValue == null)
            {
                host.Content = null;
                return;
            }
            object context = GetContext(d);
            var view = ViewLocator.LocateForModel(e.NewValue, d, context);
            ViewModelBinder.Bind(e.NewValue, view, context);
            host.Content = view;
        }
    }
}
