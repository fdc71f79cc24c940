// Stand-in for Caliburn.Micro 1.x: ViewModelBinder, which joins a view to its view model.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Action = Caliburn.Micro.Actions.Action;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Caliburn.Micro
{
    /// <summary>
    /// Binds a view to a view model: the model becomes the action target and DataContext of the
    /// view, is told of the view (IViewAware), and every named button of the view whose name is
    /// a method of the model calls that method when clicked.
    /// </summary>
    public static class ViewModelBinder
    {
        private static readonly DependencyProperty ConventionsAppliedProperty = DependencyProperty.RegisterAttached(
            "ConventionsApplied", typeof(bool), typeof(ViewModelBinder), new PropertyMetadata(false));

        public static Action<object, DependencyObject, object> Bind = (viewModel, view, context) =>
        {
            var element = GeneratedViews.GetFirstNonGeneratedView(view) as FrameworkElement;
            Action.SetTarget(view, viewModel);
            if (element != null && !ReferenceEquals(element, view))
            {
                Action.SetTarget(element, viewModel);
            }

            var viewAware = viewModel as IViewAware;
            if (viewAware != null)
            {
                viewAware.AttachView(view, context);
            }

            if (element == null || (bool)element.GetValue(ConventionsAppliedProperty))
            {
                return;
            }

            BindActions(element, viewModel.GetType());
            element.SetValue(ConventionsAppliedProperty, true);
        };

        private static void BindActions(FrameworkElement view, Type viewModelType)
        {
            var methods = viewModelType.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(x => !x.IsSpecialName && x.DeclaringType != typeof(object))
                .Select(x => x.Name)
                .ToList();

            foreach (var button in GetNamedElements(view).OfType<ButtonBase>())
            {
                if (methods.Contains(button.Name) && string.IsNullOrEmpty(Message.GetAttach(button)))
                {
                    Message.SetAttach(button, button.Name);
                }
            }
        }

        /// <summary>
        /// The named elements of the view, not descending into nested user controls.
        /// </summary>
        private static IEnumerable<FrameworkElement> GetNamedElements(FrameworkElement root)
        {
            var queue = new Queue<object>();
            queue.Enqueue(root);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                var element = current as FrameworkElement;
                if (element != null && !string.IsNullOrEmpty(element.Name))
                {
                    yield return element;
                }

                var dependencyObject = current as DependencyObject;
                if (dependencyObject == null || (current is UserControl && !ReferenceEquals(current, root)))
                {
                    continue;
                }

                foreach (var child in LogicalTreeHelper.GetChildren(dependencyObject))
                {
                    queue.Enqueue(child);
                }
            }
        }
    }
}
