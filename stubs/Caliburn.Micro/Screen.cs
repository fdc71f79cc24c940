// Stand-in for Caliburn.Micro 1.x: the screen contracts and Screen, a view model with an activation lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Caliburn.Micro
{
    public interface IHaveDisplayName
    {
        string DisplayName { get; set; }
    }

    public class ActivationEventArgs : EventArgs
    {
        /// <summary>
        /// True when this activation also initialized the screen.
        /// </summary>
        public bool WasInitialized;
    }

    public interface IActivate
    {
        bool IsActive { get; }

        void Activate();

        event EventHandler<ActivationEventArgs> Activated;
    }

    public class DeactivationEventArgs : EventArgs
    {
        /// <summary>
        /// True when the screen was closed, not only deactivated.
        /// </summary>
        public bool WasClosed;
    }

    public interface IDeactivate
    {
        event EventHandler<DeactivationEventArgs> AttemptingDeactivation;

        void Deactivate(bool close);

        event EventHandler<DeactivationEventArgs> Deactivated;
    }

    public interface IClose
    {
        void TryClose();
    }

    public interface IGuardClose : IClose
    {
        void CanClose(Action<bool> callback);
    }

    public interface IChild
    {
        object Parent { get; set; }
    }

    public interface IParent
    {
        IEnumerable GetChildren();
    }

    public interface IParent<out T> : IParent
    {
        new IEnumerable<T> GetChildren();
    }

    public interface IScreen : IHaveDisplayName, IActivate, IDeactivate, IGuardClose, INotifyPropertyChangedEx
    {
    }

    /// <summary>
    /// A view model with a display name, a parent and an activation lifecycle: the first
    /// activation initializes it, and it can be deactivated, closed and asked whether it may close.
    /// </summary>
    public class Screen : ViewAware, IScreen, IChild
    {
        private static readonly ILog Log = LogManager.GetLog(typeof(Screen));

        private bool isActive;
        private bool isInitialized;
        private object parent;
        private string displayName;

        public Screen()
        {
            displayName = GetType().FullName;
        }

        public virtual object Parent
        {
            get { return parent; }
            set
            {
                parent = value;
                NotifyOfPropertyChange("Parent");
            }
        }

        public virtual string DisplayName
        {
            get { return displayName; }
            set
            {
                displayName = value;
                NotifyOfPropertyChange("DisplayName");
            }
        }

        public bool IsActive
        {
            get { return isActive; }
            private set
            {
                isActive = value;
                NotifyOfPropertyChange("IsActive");
            }
        }

        public bool IsInitialized
        {
            get { return isInitialized; }
            private set
            {
                isInitialized = value;
                NotifyOfPropertyChange("IsInitialized");
            }
        }

        public virtual event EventHandler<ActivationEventArgs> Activated = delegate { };

        public virtual event EventHandler<DeactivationEventArgs> AttemptingDeactivation = delegate { };

        public virtual event EventHandler<DeactivationEventArgs> Deactivated = delegate { };

        void IActivate.Activate()
        {
            if (IsActive)
            {
                return;
            }

            var initialized = false;
            if (!IsInitialized)
            {
                IsInitialized = initialized = true;
                OnInitialize();
            }

            IsActive = true;
            Log.Info("Activating {0}.", this);
            OnActivate();

            Activated(this, new ActivationEventArgs { WasInitialized = initialized });
        }

        /// <summary>
        /// Called once, on the first activation.
        /// </summary>
        protected virtual void OnInitialize()
        {
        }

        /// <summary>
        /// Called on every activation.
        /// </summary>
        protected virtual void OnActivate()
        {
        }

        void IDeactivate.Deactivate(bool close)
        {
            if (IsActive || (IsInitialized && close))
            {
                AttemptingDeactivation(this, new DeactivationEventArgs { WasClosed = close });

                IsActive = false;
                Log.Info("Deactivating {0}.", this);
                OnDeactivate(close);

                Deactivated(this, new DeactivationEventArgs { WasClosed = close });

                if (close)
                {
                    AttachedViews.Clear();
                    Log.Info("Closed {0}.", this);
                }
            }
        }

        /// <summary>
        /// Called on deactivation; close tells whether the screen is being closed.
        /// </summary>
        protected virtual void OnDeactivate(bool close)
        {
        }

        /// <summary>
        /// Asks whether the screen may close; the default answers yes.
        /// </summary>
        public virtual void CanClose(Action<bool> callback)
        {
            callback(true);
        }

        /// <summary>
        /// Closes the screen through its conductor, or else closes its view.
        /// </summary>
        public virtual void TryClose()
        {
            TryClose(null);
        }

        /// <summary>
        /// Closes the screen through its conductor, or else closes its view, handing the dialog
        /// result to a view that takes one.
        /// </summary>
        public virtual void TryClose(bool? dialogResult)
        {
            var conductor = Parent as IConductor;
            if (conductor != null)
            {
                conductor.CloseItem(this);
                return;
            }

            var closeAction = GetViewCloseAction(dialogResult);
            if (closeAction == null)
            {
                Log.Warn("TryClose requires a parent IConductor or a view with a Close method or IsOpen property.");
                return;
            }

            Execute.OnUIThread(closeAction);
        }

        private System.Action GetViewCloseAction(bool? dialogResult)
        {
            // Reflection keeps this path free of WPF types: a window closes through its Close
            // method (or its DialogResult), a popup through its IsOpen property.
            foreach (var view in AttachedViews.Values)
            {
                var viewType = view.GetType();
                var closeMethod = viewType.GetMethod("Close", BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
                if (closeMethod != null)
                {
                    var contextualView = view;
                    return () =>
                    {
                        if (dialogResult != null)
                        {
                            var resultProperty = viewType.GetProperty("DialogResult");
                            if (resultProperty != null && resultProperty.CanWrite)
                            {
                                resultProperty.SetValue(contextualView, dialogResult, null);
                                return;
                            }
                        }

                        closeMethod.Invoke(contextualView, null);
                    };
                }

                var isOpenProperty = viewType.GetProperty("IsOpen");
                if (isOpenProperty != null && isOpenProperty.CanWrite)
                {
                    var contextualView = view;
                    return () => isOpenProperty.SetValue(contextualView, false, null);
                }
            }

            return null;
        }
    }
}
