// Stand-in for Caliburn.Micro 1.x: remembers the windows generated around views.
using System.Runtime.CompilerServices;

namespace Caliburn.Micro
{
    /// <summary>
    /// Records which windows the window manager generated around a located view, so that the
    /// view model sees its own view rather than the generated window.
    /// </summary>
    internal static class GeneratedViews
    {
        private static readonly ConditionalWeakTable<object, object> Contents = new ConditionalWeakTable<object, object>();

        /// <summary>
        /// Marks the generated container as a wrapper of the view.
        /// </summary>
        public static void MarkGenerated(object container, object view)
        {
            Contents.Remove(container);
            Contents.Add(container, view);
        }

        public static bool IsGenerated(object view)
        {
            object content;
            return view != null && Contents.TryGetValue(view, out content);
        }

        /// <summary>
        /// Returns the view inside generated containers, or the view itself.
        /// </summary>
        public static object GetFirstNonGeneratedView(object view)
        {
            object content;
            while (view != null && Contents.TryGetValue(view, out content))
            {
                view = content;
            }

            return view;
        }
    }
}
