// Stand-in for Caliburn.Micro 1.x: the Action attached properties (cal:Action.Target, cal:Action.TargetWithoutContext).
using System.Windows;

namespace Caliburn.Micro.Actions
{
    // Caliburn.Micro 1.x declares Action in the Caliburn.Micro namespace, where it makes every
    // "Action" of a file that also uses System ambiguous. Here it lives in its own namespace, which
    // AssemblyInfo.cs maps to http://www.caliburnproject.org, so XAML finds it as cal:Action.

    /// <summary>
    /// The Action.Target and Action.TargetWithoutContext attached properties: the object whose
    /// methods the messages of the element call. Target also becomes the element's DataContext.
    /// </summary>
    public static class Action
    {
        public static readonly DependencyProperty TargetProperty = DependencyProperty.RegisterAttached(
            "Target", typeof(object), typeof(Action), new PropertyMetadata(null, OnTargetChanged));

        public static readonly DependencyProperty TargetWithoutContextProperty = DependencyProperty.RegisterAttached(
            "TargetWithoutContext", typeof(object), typeof(Action), new PropertyMetadata(null, OnTargetWithoutContextChanged));

        private static readonly DependencyProperty HasTargetProperty = DependencyProperty.RegisterAttached(
            "HasTarget", typeof(bool), typeof(Action), new PropertyMetadata(false));

        public static void SetTarget(DependencyObject d, object target)
        {
            d.SetValue(TargetProperty, target);
        }

        public static object GetTarget(DependencyObject d)
        {
            return d.GetValue(TargetProperty);
        }

        public static void SetTargetWithoutContext(DependencyObject d, object target)
        {
            d.SetValue(TargetWithoutContextProperty, target);
        }

        public static object GetTargetWithoutContext(DependencyObject d)
        {
            return d.GetValue(TargetWithoutContextProperty);
        }

        /// <summary>
        /// True when a target has been set on the element.
        /// </summary>
        public static bool HasTargetSet(DependencyObject d)
        {
            return (bool)d.GetValue(HasTargetProperty);
        }

        private static void OnTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SetTargetCore(d, e, true);
        }

        private static void OnTargetWithoutContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SetTargetCore(d, e, false);
        }

        private static void SetTargetCore(DependencyObject d, DependencyPropertyChangedEventArgs e, bool setContext)
        {
            if (ReferenceEquals(e.OldValue, e.NewValue))
            {
                return;
            }

            var target = e.NewValue;
            var containerKey = target as string;
            if (containerKey != null)
            {
                target = IoC.GetInstance(null, containerKey);
            }

            var element = d as FrameworkElement;
            if (setContext && element != null)
            {
                element.DataContext = target;
            }

            d.SetValue(HasTargetProperty, target != null);
            Message.SetHandler(d, target);
        }
    }
}
