// Stand-in for Caliburn.Micro 1.x: Message.Attach and the action messages, parameters and triggers it creates.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Expression = System.Linq.Expressions.Expression;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Action = Caliburn.Micro.Actions.Action;

namespace Caliburn.Micro
{
    /// <summary>
    /// The Message.Attach attached property: "[Event Click] = [Action Save($dataContext, 'x')]",
    /// several separated by ';', or the short form "Save" on the element's default event.
    /// </summary>
    public static class Message
    {
        public static readonly DependencyProperty HandlerProperty = DependencyProperty.RegisterAttached(
            "Handler", typeof(object), typeof(Message), new PropertyMetadata(null));

        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached(
            "Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        /// <summary>
        /// In this stub the triggers that Message.Attach creates are kept in this private attached
        /// list. Caliburn.Micro 1.x instead adds them to the element's System.Windows.Interactivity
        /// trigger collection.
        /// </summary>
        private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "Triggers", typeof(List<EventTrigger>), typeof(Message), new PropertyMetadata(null));

        /// <summary>
        /// Sets the object that handles the messages of the element and its descendants.
        /// </summary>
        public static void SetHandler(DependencyObject d, object value)
        {
            d.SetValue(HandlerProperty, value);
        }

        public static object GetHandler(DependencyObject d)
        {
            return d.GetValue(HandlerProperty);
        }

        public static void SetAttach(DependencyObject d, string attachText)
        {
            d.SetValue(AttachProperty, attachText);
        }

        public static string GetAttach(DependencyObject d)
        {
            return d.GetValue(AttachProperty) as string;
        }

        private static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (Equals(e.OldValue, e.NewValue))
            {
                return;
            }

            var element = d as FrameworkElement;
            // In this stub, an element that is not a FrameworkElement gets no triggers at all.
            // Caliburn.Micro 1.x parses Message.Attach on any DependencyObject.
            if (element == null)
            {
                return;
            }

            var previous = (List<EventTrigger>)d.GetValue(TriggersProperty);
            if (previous != null)
            {
                previous.ForEach(x => x.Detach());
            }

            var triggers = Parser.Parse(element, e.NewValue as string);
            triggers.ForEach(x => x.Attach());
            d.SetValue(TriggersProperty, triggers);
        }
    }

    /// <summary>
    /// One parameter of an action message, as written: a literal, a special value ($source,
    /// $dataContext, $eventArgs, $executionContext, $view, $this) or an element name.
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// In this stub a Parameter is a plain object that keeps only its text and evaluates that
        /// text each time the action runs. Caliburn.Micro 1.x makes Parameter a Freezable with a
        /// Value dependency property, which the parser binds.
        /// </summary>
        public Parameter(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        /// <summary>
        /// Evaluates the parameter in the context of a running action.
        /// </summary>
        public object GetValue(ActionExecutionContext context)
        {
            var text = Text.Trim();
            if (text.Length >= 2 && ((text[0] == '\'' && text[text.Length - 1] == '\'') || (text[0] == '"' && text[text.Length - 1] == '"')))
            {
                return text.Substring(1, text.Length - 2);
            }

            switch (text.ToLowerInvariant())
            {
                case "$eventargs":
                    return context.EventArgs;
                case "$datacontext":
                    return context.Source == null ? null : context.Source.DataContext;
                case "$source":
                case "$this":
                    return context.Source;
                case "$executioncontext":
                    return context;
                case "$view":
                    return context.View;
                case "null":
                    return null;
            }

            var parts = text.Split('.');
            var named = context.Source == null || parts[0].Length == 0 ? null : FindName(context.Source, parts[0]);
            if (named == null)
            {
                return text;
            }

            if (parts.Length == 1)
            {
                return GetDefaultValue(named);
            }

            object value = named;
            for (var i = 1; i < parts.Length && value != null; i++)
            {
                var property = value.GetType().GetProperty(parts[i]);
                value = property == null ? null : property.GetValue(value, null);
            }

            return value;
        }

        private static object FindName(FrameworkElement from, string name)
        {
            DependencyObject current = from;
            while (current != null)
            {
                var element = current as FrameworkElement;
                if (element != null)
                {
                    var found = element.FindName(name);
                    if (found != null)
                    {
                        return found;
                    }
                }

                current = ElementTree.GetParent(current);
            }

            return null;
        }

        private static object GetDefaultValue(object element)
        {
            var textBox = element as TextBox;
            if (textBox != null)
            {
                return textBox.Text;
            }

            var passwordBox = element as PasswordBox;
            if (passwordBox != null)
            {
                return passwordBox.Password;
            }

            var toggle = element as ToggleButton;
            if (toggle != null)
            {
                return toggle.IsChecked;
            }

            var selector = element as Selector;
            if (selector != null)
            {
                return selector.SelectedItem;
            }

            var range = element as RangeBase;
            if (range != null)
            {
                return range.Value;
            }

            var textBlock = element as TextBlock;
            if (textBlock != null)
            {
                return textBlock.Text;
            }

            var content = element as ContentControl;
            if (content != null)
            {
                return content.Content;
            }

            var frameworkElement = element as FrameworkElement;
            return frameworkElement != null ? frameworkElement.DataContext : element;
        }
    }

    /// <summary>
    /// A method call that an event of an element triggers.
    /// </summary>
    public class ActionMessage
    {
        /// <summary>
        /// In this stub an ActionMessage only holds the method name and parameters, and the
        /// EventTrigger below invokes it. Caliburn.Micro 1.x makes ActionMessage a
        /// TriggerAction&lt;FrameworkElement&gt;, which an Interactivity EventTrigger invokes.
        /// </summary>
        public ActionMessage(string methodName, IEnumerable<Parameter> parameters)
        {
            MethodName = methodName;
            Parameters = parameters.ToList();
        }

        public string MethodName { get; private set; }

        public IList<Parameter> Parameters { get; private set; }

        public override string ToString()
        {
            return "Action: " + MethodName;
        }
    }

    /// <summary>
    /// Everything known about an action while it runs.
    /// </summary>
    public class ActionExecutionContext
    {
        private Dictionary<string, object> values;

        public FrameworkElement Source { get; set; }

        public object EventArgs { get; set; }

        public ActionMessage Message { get; set; }

        public object Target { get; set; }

        public MethodInfo Method { get; set; }

        public DependencyObject View { get; set; }

        /// <summary>
        /// Extra values that code running the action may keep.
        /// </summary>
        public object this[string key]
        {
            get
            {
                object value;
                return values != null && values.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                }

                values[key] = value;
            }
        }
    }

    /// <summary>
    /// An event of an element bound to an action message: raising the event calls the method on
    /// the target found from the element (Action.Target up the tree, else the DataContext).
    /// </summary>
    internal class EventTrigger
    {
        private static readonly MethodInfo OnEventMethod = typeof(EventTrigger).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Instance);

        private readonly FrameworkElement element;
        private readonly string eventName;
        private readonly ActionMessage message;
        private EventInfo eventInfo;
        private Delegate handler;
        private System.ComponentModel.INotifyPropertyChanged guardSource;

        public EventTrigger(FrameworkElement element, string eventName, ActionMessage message)
        {
            this.element = element;
            this.eventName = eventName;
            this.message = message;
        }

        public void Attach()
        {
            eventInfo = element.GetType().GetEvent(eventName);
            if (eventInfo == null)
            {
                throw new InvalidOperationException(string.Format("{0} has no event {1}.", element.GetType().FullName, eventName));
            }

            // A handler of the event's own delegate type that hands the event arguments to OnEvent.
            var invoke = eventInfo.EventHandlerType.GetMethod("Invoke");
            var parameters = invoke.GetParameters().Select(x => Expression.Parameter(x.ParameterType, x.Name)).ToArray();
            var eventArgs = parameters.Length > 1 ? (Expression)Expression.Convert(parameters[1], typeof(object)) : Expression.Constant(null, typeof(object));
            var body = Expression.Call(Expression.Constant(this), OnEventMethod, eventArgs);
            handler = Expression.Lambda(eventInfo.EventHandlerType, body, parameters).Compile();
            eventInfo.AddEventHandler(element, handler);

            element.Loaded += OnElementChanged;
            element.DataContextChanged += OnDataContextChanged;
            UpdateGuard();
        }

        public void Detach()
        {
            if (eventInfo != null && handler != null)
            {
                eventInfo.RemoveEventHandler(element, handler);
            }

            element.Loaded -= OnElementChanged;
            element.DataContextChanged -= OnDataContextChanged;
            SetGuardSource(null);
        }

        private void OnElementChanged(object sender, RoutedEventArgs e)
        {
            UpdateGuard();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateGuard();
        }

        private void OnEvent(object e)
        {
            var context = new ActionExecutionContext
            {
                Source = element,
                EventArgs = e,
                Message = message
            };

            if (!SetMethodBinding(context))
            {
                throw new InvalidOperationException("No target found for method " + message.MethodName + ".");
            }

            if (!CanExecute(context.Target))
            {
                return;
            }

            var parameters = context.Method.GetParameters();
            var values = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
            {
                var value = i < message.Parameters.Count ? message.Parameters[i].GetValue(context) : (parameters[i].HasDefaultValue ? parameters[i].DefaultValue : null);
                values[i] = Coerce(parameters[i].ParameterType, value);
            }

            try
            {
                context.Method.Invoke(context.Target, values);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        /// <summary>
        /// Finds the target and its method: the nearest element up the tree with an action target
        /// that has the method, else the source's DataContext.
        /// </summary>
        private bool SetMethodBinding(ActionExecutionContext context)
        {
            DependencyObject current = element;
            while (current != null)
            {
                if (Action.HasTargetSet(current))
                {
                    var target = Message.GetHandler(current);
                    var method = target == null ? null : FindMethod(target);
                    if (method != null)
                    {
                        context.Target = target;
                        context.Method = method;
                        context.View = current;
                        return true;
                    }
                }

                current = ElementTree.GetParent(current);
            }

            var dataContext = element.DataContext;
            var contextMethod = dataContext == null ? null : FindMethod(dataContext);
            if (contextMethod != null)
            {
                context.Target = dataContext;
                context.Method = contextMethod;
                context.View = element;
                return true;
            }

            return false;
        }

        private MethodInfo FindMethod(object target)
        {
            return target.GetType().GetMethods()
                .Where(x => x.Name == message.MethodName && !x.IsGenericMethodDefinition)
                .OrderBy(x => Math.Abs(x.GetParameters().Length - message.Parameters.Count))
                .FirstOrDefault(x => x.GetParameters().Length >= message.Parameters.Count
                    && x.GetParameters().Skip(message.Parameters.Count).All(p => p.HasDefaultValue));
        }

        private object FindGuardTarget()
        {
            DependencyObject current = element;
            while (current != null)
            {
                if (Action.HasTargetSet(current))
                {
                    var target = Message.GetHandler(current);
                    if (target != null && FindMethod(target) != null)
                    {
                        return target;
                    }
                }

                current = ElementTree.GetParent(current);
            }

            var dataContext = element.DataContext;
            return dataContext != null && FindMethod(dataContext) != null ? dataContext : null;
        }

        /// <summary>
        /// A target may guard the action with a Can{Method} property: the element is enabled
        /// while it is true.
        /// </summary>
        private bool CanExecute(object target)
        {
            var guard = target == null ? null : target.GetType().GetProperty("Can" + message.MethodName, Type.EmptyTypes);
            if (guard == null || guard.PropertyType != typeof(bool))
            {
                return true;
            }

            return (bool)guard.GetValue(target, null);
        }

        private void UpdateGuard()
        {
            var target = FindGuardTarget();
            var guard = target == null ? null : target.GetType().GetProperty("Can" + message.MethodName, Type.EmptyTypes);
            if (guard == null || guard.PropertyType != typeof(bool))
            {
                SetGuardSource(null);
                return;
            }

            SetGuardSource(target as System.ComponentModel.INotifyPropertyChanged);
            element.IsEnabled = (bool)guard.GetValue(target, null);
        }

        private void SetGuardSource(System.ComponentModel.INotifyPropertyChanged source)
        {
            if (ReferenceEquals(guardSource, source))
            {
                return;
            }

            if (guardSource != null)
            {
                guardSource.PropertyChanged -= OnGuardChanged;
            }

            guardSource = source;
            if (guardSource != null)
            {
                guardSource.PropertyChanged += OnGuardChanged;
            }
        }

        private void OnGuardChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "Can" + message.MethodName)
            {
                Execute.OnUIThread(UpdateGuard);
            }
        }

        /// <summary>
        /// Converts a parameter value to the type the method takes.
        /// </summary>
        internal static object Coerce(Type destinationType, object value)
        {
            if (value == null)
            {
                return destinationType.IsValueType && Nullable.GetUnderlyingType(destinationType) == null ? Activator.CreateInstance(destinationType) : null;
            }

            if (destinationType.IsInstanceOfType(value))
            {
                return value;
            }

            var underlying = Nullable.GetUnderlyingType(destinationType) ?? destinationType;
            var text = value as string;
            if (text != null)
            {
                if (underlying.IsEnum)
                {
                    return Enum.Parse(underlying, text, true);
                }

                var converter = TypeDescriptor.GetConverter(underlying);
                if (converter.CanConvertFrom(typeof(string)))
                {
                    return converter.ConvertFrom(null, CultureInfo.InvariantCulture, text);
                }
            }

            try
            {
                return Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
            }
            catch (InvalidCastException)
            {
                return value;
            }
        }
    }

    /// <summary>
    /// Reads Message.Attach text into event triggers.
    /// </summary>
    internal static class Parser
    {
        public static List<EventTrigger> Parse(FrameworkElement element, string text)
        {
            var triggers = new List<EventTrigger>();
            if (string.IsNullOrWhiteSpace(text))
            {
                return triggers;
            }

            foreach (var messageText in Split(text, ';'))
            {
                var trimmed = messageText.Trim();
                if (trimmed.Length == 0)
                {
                    continue;
                }

                string eventName = null;
                string actionText = trimmed;
                if (trimmed.StartsWith("[", StringComparison.Ordinal))
                {
                    var equals = IndexOutside(trimmed, '=');
                    if (equals >= 0)
                    {
                        eventName = StripBrackets(trimmed.Substring(0, equals), "Event");
                        actionText = StripBrackets(trimmed.Substring(equals + 1), "Action");
                    }
                    else
                    {
                        actionText = StripBrackets(trimmed, "Action");
                    }
                }

                triggers.Add(new EventTrigger(element, eventName ?? DefaultEventName(element), ParseAction(actionText)));
            }

            return triggers;
        }

        private static ActionMessage ParseAction(string text)
        {
            var open = text.IndexOf('(');
            if (open < 0)
            {
                return new ActionMessage(text.Trim(), Enumerable.Empty<Parameter>());
            }

            var close = text.LastIndexOf(')');
            var inner = close > open ? text.Substring(open + 1, close - open - 1) : text.Substring(open + 1);
            var parameters = Split(inner, ',')
                .Select(x => x.Trim())
                .Where(x => x.Length > 0)
                .Select(x => new Parameter(x));
            return new ActionMessage(text.Substring(0, open).Trim(), parameters);
        }

        private static string StripBrackets(string text, string keyword)
        {
            var trimmed = text.Trim();
            if (trimmed.StartsWith("[", StringComparison.Ordinal) && trimmed.EndsWith("]", StringComparison.Ordinal))
            {
                trimmed = trimmed.Substring(1, trimmed.Length - 2).Trim();
            }

            if (trimmed.StartsWith(keyword + " ", StringComparison.OrdinalIgnoreCase))
            {
                trimmed = trimmed.Substring(keyword.Length).Trim();
            }

            return trimmed;
        }

        private static int IndexOutside(string text, char separator)
        {
            var depth = 0;
            var quote = '\0';
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '[' || c == '(')
                {
                    depth++;
                }
                else if (c == ']' || c == ')')
                {
                    depth--;
                }
                else if (c == separator && depth == 0)
                {
                    return i;
                }
            }

            return -1;
        }

        private static IEnumerable<string> Split(string text, char separator)
        {
            var rest = text;
            int index;
            while ((index = IndexOutside(rest, separator)) >= 0)
            {
                yield return rest.Substring(0, index);
                rest = rest.Substring(index + 1);
            }

            yield return rest;
        }

        /// <summary>
        /// The event of the short form: Click where there is one, else the element's change event, else Loaded.
        /// </summary>
        private static string DefaultEventName(FrameworkElement element)
        {
            if (element is System.Windows.Controls.Image || element is System.Windows.Shapes.Shape)
            {
                return "MouseLeftButtonUp";
            }

            var type = element.GetType();
            foreach (var name in new[] { "Click", "TextChanged", "PasswordChanged", "SelectionChanged", "ValueChanged", "Expanded" })
            {
                if (type.GetEvent(name) != null)
                {
                    return name;
                }
            }

            return "Loaded";
        }
    }

    /// <summary>
    /// Walks up the visual tree, and the logical tree where there is no visual parent.
    /// </summary>
    internal static class ElementTree
    {
        public static DependencyObject GetParent(DependencyObject current)
        {
            DependencyObject parent = null;
            if (current is Visual || current is System.Windows.Media.Media3D.Visual3D)
            {
                parent = VisualTreeHelper.GetParent(current);
            }

            if (parent == null)
            {
                parent = LogicalTreeHelper.GetParent(current);
            }

            return parent;
        }
    }
}
