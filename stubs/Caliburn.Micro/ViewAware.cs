// Stand-in for Caliburn.Micro 1.x: IViewAware and ViewAware, a view model that knows its views.
using System;
using System.Collections.Generic;

namespace Caliburn.Micro
{
    public class ViewAttachedEventArgs : EventArgs
    {
        public object View { get; set; }

        public object Context { get; set; }
    }

    public interface IViewAware
    {
        void AttachView(object view, object context = null);

        object GetView(object context = null);

        event EventHandler<ViewAttachedEventArgs> ViewAttached;
    }

    /// <summary>
    /// Keeps the views attached to a view model, one per context, and tells the model when a view
    /// is attached and when it has loaded.
    /// </summary>
    public class ViewAware : PropertyChangedBase, IViewAware
    {
        /// <summary>
        /// The context under which a view attached without a context is kept.
        /// </summary>
        public static readonly object DefaultContext = new object();

        // Not protected: a member named Views would hide the namespaces called Views of the
        // view models that derive from this class.
        private readonly Dictionary<object, object> views = new Dictionary<object, object>();

        /// <summary>
        /// The attached views by context.
        /// </summary>
        internal Dictionary<object, object> AttachedViews
        {
            get { return views; }
        }

        public event EventHandler<ViewAttachedEventArgs> ViewAttached = delegate { };

        public virtual void AttachView(object view, object context = null)
        {
            views[context ?? DefaultContext] = view;

            // A window that the window manager generated around a view stands for that view.
            var nonGeneratedView = GeneratedViews.GetFirstNonGeneratedView(view);

            // Only a WPF element has a Loaded event; the name check keeps WPF types out of this
            // method for views that are not WPF elements.
            if (IsFrameworkElement(nonGeneratedView))
            {
                ViewLoadedHook.Hook(nonGeneratedView, OnViewLoaded);
            }

            OnViewAttached(nonGeneratedView, context);
            ViewAttached(this, new ViewAttachedEventArgs { View = nonGeneratedView, Context = context });
        }

        /// <summary>
        /// Called when a view is attached.
        /// </summary>
        protected virtual void OnViewAttached(object view, object context)
        {
        }

        /// <summary>
        /// Called when an attached WPF view has loaded.
        /// </summary>
        protected virtual void OnViewLoaded(object view)
        {
        }

        /// <summary>
        /// Returns the view attached under the context, or null.
        /// </summary>
        public virtual object GetView(object context = null)
        {
            object view;
            views.TryGetValue(context ?? DefaultContext, out view);
            return view;
        }

        private static bool IsFrameworkElement(object view)
        {
            for (var type = view == null ? null : view.GetType(); type != null; type = type.BaseType)
            {
                if (type.FullName == "System.Windows.FrameworkElement")
                {
                    return true;
                }
            }

            return false;
        }
    }
}
