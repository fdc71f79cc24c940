using System.Windows;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows.Controls;

namespace Hardcodet.Wpf.Util
{
    /// <summary>
    /// A bunch of helper methods for dealing with Trees and other UI elements.
    /// </summary>
    public static class UIHelpers
    {

        ///<summary>
        /// Finds a parent of a given item on the visual tree.
        ///</summary>
        ///<param name="child">A direct or indirect child of the
        ///needed parent.</param>
        ///<typeparam name="T">The type of the needed parent.</typeparam>
        ///<returns>The first parent item that matches the submitted
        ///type parameter. If not matching item can be found, a null
        /// reference is being returned.</returns>
        public static T TryFindParent<T>(DependencyObject child)
          where T : DependencyObject
        {

            //get parent item
            DependencyObject parentObject = GetParentObject(child);

            //we've reached the end of the tree
            if (parentObject == null) return null;

            //check if the parent matches the type we're looking for
            T parent = parentObject as T;
            // Returns the nearest matching ancestor, never the child itself. The recursion depth
            // equals the number of levels climbed, and null comes back at the root.
            if (parent != null)
            {
                return parent;
            }
            else
            {

                //use recursion to proceed with next level
                return TryFindParent<T>(parentObject);
            }
        }
        /// <summary>
        /// ContentElement objects such as a Run are not Visuals, and VisualTreeHelper.GetParent
        /// throws for them. They are resolved through ContentOperations first, then through the
        /// logical Parent. A null child yields null.
        /// </summary>
        public static DependencyObject GetParentObject(DependencyObject child)
        {
            if (child == null) return null;

            //handle content elements separately
            ContentElement contentElement = child as ContentElement;
            if (contentElement != null)
            {
                DependencyObject parent = ContentOperations.GetParent(contentElement);
                // ContentOperations can return null for a content element that only has a logical
                // parent. In that case the FrameworkContentElement.Parent fallback below supplies
                // it.
                if (parent != null) return parent;

                FrameworkContentElement fce = contentElement as FrameworkContentElement;
                return fce != null ? fce.Parent : null;
            }

            //if it's not a ContentElement, rely on VisualTreeHelper
            return VisualTreeHelper.GetParent(child);
        }

        /// <summary>
        /// Forces a source update on all bindings on the specified dependency on all controls that
        /// are managed by this window. This can be used to persist bound values that are picked up
        /// on closing of a dialog-style window.
        /// </summary>
        /// <param name="properties">A list of properties that are supposed to be updated.
        /// Specify none in order to update all properties.</param>
        /// <param name="obj">The root object whose children need updating.</param>
        public static void UpdateBindingSources(
          DependencyObject obj, params DependencyProperty[] properties)
        {
            //update own properties
            foreach (DependencyProperty property in properties)
            {
                // Only properties passed in the array are touched on each node. Properties without
                // a binding on a node are skipped.
                BindingExpression be = System.Windows.Data.BindingOperations.GetBindingExpression(obj, property);
                if (be != null)
                {
                    be.UpdateSource();
                }
            }

            //walk along all children
            int count = VisualTreeHelper.GetChildrenCount(obj);
            // Recurses through visual children only. Elements whose templates are not applied yet
            // have no visual children here and are not reached.
            for (int n = 0; n < count; n++)
            {
                UpdateBindingSources(VisualTreeHelper.GetChild(obj, n), properties);
            }
        }

        /// <summary>
        /// Tries to locate a given item within the visual tree,
        /// starting with the dependency object at a given position. 
        /// </summary>
        /// <typeparam name="T">The type of the element to be found
        /// on the visual tree.</typeparam>
        /// <param name="reference">The main element which is used to perform
        /// hit testing.</param>
        /// <param name="point">The position to check.</param>
        /// <returns>The first element that matches the given type, 
        /// or <see langword="null" /> if no matching element 
        /// could be found.</returns>
        public static T TryFindFromPoint<T>(UIElement reference, Point point)
          where T : DependencyObject
        {
            // The point is in the reference element's coordinates. Only visible, hit-testable
            // elements are found, and the hit element itself is returned if it already has type T.
            DependencyObject element = reference.InputHitTest(point)
              as DependencyObject;
            if (element == null) return null;
            else if (element is T) return (T)element;
            else return TryFindParent<T>(element);
        }

    }

}
