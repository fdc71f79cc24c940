// Stand-in for Caliburn.Micro 1.x: ViewModelBinder, which joins a view to its view model.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Action = Caliburn.Micro.Actions.Action;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Caliburn.Micro
{
    /// <summary>
    /// Binds a view to a view model: the model becomes the action target and DataContext of the
    /// view, is told of the view (IViewAware), every named button of the view whose name is a
    /// method of the model calls that method when clicked, and the other named elements whose name
    /// is a property of the model are bound to it by the conventions of their kind.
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

            var unmatched = BindActions(element, viewModel.GetType());
            BindProperties(unmatched, viewModel.GetType());
            element.SetValue(ConventionsAppliedProperty, true);
        };

        /// <summary>
        /// Attaches each named button whose name is a method of the model to that method, unless
        /// the button has a Message.Attach of its own. Returns the named elements that are no such
        /// button.
        /// </summary>
        private static List<FrameworkElement> BindActions(FrameworkElement view, Type viewModelType)
        {
            var methods = viewModelType.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(x => !x.IsSpecialName && x.DeclaringType != typeof(object))
                .Select(x => x.Name)
                .ToList();

            var unmatched = new List<FrameworkElement>();
            foreach (var element in GetNamedElements(view))
            {
                var button = element as ButtonBase;
                if (button == null || !methods.Contains(button.Name))
                {
                    unmatched.Add(element);
                    continue;
                }

                if (string.IsNullOrEmpty(Message.GetAttach(button)))
                {
                    Message.SetAttach(button, button.Name);
                }
            }

            return unmatched;
        }

        /// <summary>
        /// Binds each element named like a property of the model: a text box's and a text block's
        /// text, an items control's items (and a selector's selected item to Selected + the name in
        /// the singular, where the model has it), a check box's IsChecked, a date picker's date,
        /// and a content control to the view model shown in it. A property that the element binds
        /// already keeps its binding.
        /// </summary>
        private static void BindProperties(IEnumerable<FrameworkElement> elements, Type viewModelType)
        {
            foreach (var element in elements)
            {
                var property = FindProperty(viewModelType, element.Name);
                if (property == null)
                {
                    continue;
                }

                if (element is TextBox)
                {
                    SetBinding(element, TextBox.TextProperty, property, true);
                }
                else if (element is TextBlock)
                {
                    SetBinding(element, TextBlock.TextProperty, property, false);
                }
                else if (element is DatePicker)
                {
                    SetBinding(element, DatePicker.SelectedDateProperty, property, true);
                }
                else if (element is CheckBox)
                {
                    SetBinding(element, ToggleButton.IsCheckedProperty, property, true);
                }
                else if (element is ItemsControl)
                {
                    // Items written in the view are explicit, and ItemsSource cannot be set over them.
                    var itemsControl = (ItemsControl)element;
                    if (itemsControl.Items.Count == 0)
                    {
                        SetBinding(element, ItemsControl.ItemsSourceProperty, property, false);
                    }

                    var selected = element is Selector ? FindProperty(viewModelType, "Selected" + Singularize(property.Name)) : null;
                    if (selected != null)
                    {
                        SetBinding(element, Selector.SelectedItemProperty, selected, true);
                    }
                }
                else if (element is ContentControl && !(element is ButtonBase))
                {
                    // Content written in the view is explicit; a string or value is no view model.
                    if (!(((ContentControl)element).Content is DependencyObject) && !property.PropertyType.IsValueType && property.PropertyType != typeof(string))
                    {
                        SetBinding(element, View.ModelProperty, property, false);
                    }
                }
            }
        }

        /// <summary>
        /// Binds the element's property to the model's property of the same path, two-way where
        /// the element edits it and the model can be written; a binding already there is kept.
        /// </summary>
        private static void SetBinding(FrameworkElement element, DependencyProperty targetProperty, PropertyInfo property, bool editable)
        {
            if (BindingOperations.IsDataBound(element, targetProperty))
            {
                return;
            }

            var binding = new Binding(property.Name)
            {
                Mode = editable && property.CanWrite && property.GetSetMethod() != null ? BindingMode.TwoWay : BindingMode.OneWay
            };
            if (element is TextBox)
            {
                binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            }

            BindingOperations.SetBinding(element, targetProperty, binding);
        }

        /// <summary>
        /// The public instance property of that name, looked up from the model's own type down to
        /// its bases, so a property that hides a base one is found once.
        /// </summary>
        private static PropertyInfo FindProperty(Type type, string name)
        {
            for (var current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                var property = current.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0);
                if (property != null)
                {
                    return property;
                }
            }

            return null;
        }

        /// <summary>
        /// The singular of a collection's name, as Caliburn.Micro makes it: "Categories" gives
        /// "Category", "Items" gives "Item".
        /// </summary>
        private static string Singularize(string name)
        {
            return name.EndsWith("ies", StringComparison.Ordinal)
                ? name.TrimEnd('s').TrimEnd('e').TrimEnd('i') + "y"
                : name.TrimEnd('s');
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
