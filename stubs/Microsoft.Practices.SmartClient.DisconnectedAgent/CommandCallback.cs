// Stand-in for the Smart Client Software Factory Disconnected Service Agent Application Block: only the members this code base calls.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Microsoft.Practices.SmartClient.DisconnectedAgent
{
    /// <summary>
    /// Names a callback by class and method, so that it can be called after the request was
    /// stored: an instance method is called on a new object of the class (parameterless
    /// constructor), a static method directly.
    /// </summary>
    public class CommandCallback
    {
        public CommandCallback(Type targetType, string targetMethodName)
        {
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }
            if (string.IsNullOrEmpty(targetMethodName))
            {
                throw new ArgumentException("A method name is required.", "targetMethodName");
            }
            TargetType = targetType;
            TargetMethodName = targetMethodName;
        }

        public Type TargetType { get; private set; }

        public string TargetMethodName { get; private set; }

        /// <summary>
        /// The callback method that takes <paramref name="parameterCount"/> parameters, or null.
        /// </summary>
        internal MethodInfo FindMethod(int parameterCount)
        {
            foreach (MethodInfo method in TargetType.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
            {
                if (method.Name == TargetMethodName && method.GetParameters().Length == parameterCount)
                {
                    return method;
                }
            }
            return null;
        }

        internal object Invoke(MethodInfo method, object[] arguments)
        {
            object target = method.IsStatic ? null : Activator.CreateInstance(TargetType, true);
            try
            {
                return method.Invoke(target, arguments);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
