using System;
using System.Diagnostics;

namespace MivoLix
{
    /// <summary>
    /// Use this attribute when view name of model is not in standard.
    /// By default, View Locator in Caliburn.Micro will search View at the same namesppace with your Model,
    /// but if your need it, you can use an UseViewAttribute.
    /// </summary>
    [DebuggerStepThrough]
    [AttributeUsage(AttributeTargets.Class)]
    public class UseViewAttribute : Attribute
    {
        private readonly string viewName;

        /// <param name="viewName">View name of model.</param>
        public UseViewAttribute(string viewName)
        {
            // The name of the view type alone; the locator prefixes it with the model's namespace
            // after every "Model" has been removed from that namespace.
            this.viewName = viewName;
        }

        /// <summary>
        /// View name of model.
        /// </summary>
        public string ViewName
        {
            [DebuggerStepThrough]
            get { return this.viewName; }
        }
    }
}
