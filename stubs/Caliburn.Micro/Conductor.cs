// Stand-in for Caliburn.Micro 1.x: conductors, screens that activate, deactivate and close other screens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Caliburn.Micro
{
    public class ActivationProcessedEventArgs : EventArgs
    {
        public object Item { get; set; }

        public bool Success { get; set; }
    }

    public interface IConductor : IParent, INotifyPropertyChangedEx
    {
        void ActivateItem(object item);

        void DeactivateItem(object item, bool close);

        event EventHandler<ActivationProcessedEventArgs> ActivationProcessed;
    }

    public interface IHaveActiveItem
    {
        object ActiveItem { get; set; }
    }

    public interface IConductActiveItem : IConductor, IHaveActiveItem
    {
    }

    /// <summary>
    /// Decides whether a set of items may close and which of them.
    /// </summary>
    public interface ICloseStrategy<T>
    {
        void Execute(IEnumerable<T> toClose, Action<bool, IEnumerable<T>> callback);
    }

    /// <summary>
    /// Asks every item that guards its closing, one after the other; the items may close when all
    /// of them agree.
    /// </summary>
    public class DefaultCloseStrategy<T> : ICloseStrategy<T>
    {
        private readonly bool closeConductedItemsWhenConductorCannotClose;

        public DefaultCloseStrategy(bool closeConductedItemsWhenConductorCannotClose = false)
        {
            this.closeConductedItemsWhenConductorCannotClose = closeConductedItemsWhenConductorCannotClose;
        }

        public void Execute(IEnumerable<T> toClose, Action<bool, IEnumerable<T>> callback)
        {
            var closable = new List<T>();
            Evaluate(true, toClose.ToList().GetEnumerator(), closable, callback);
        }

        private void Evaluate(bool result, IEnumerator<T> enumerator, List<T> closable, Action<bool, IEnumerable<T>> callback)
        {
            if (!enumerator.MoveNext())
            {
                callback(result, result || closeConductedItemsWhenConductorCannotClose ? closable : new List<T>());
                return;
            }

            var current = enumerator.Current;
            var guard = current as IGuardClose;
            if (guard == null)
            {
                closable.Add(current);
                Evaluate(result, enumerator, closable, callback);
                return;
            }

            // A guard may answer later (after asking the user): the next item is asked from its callback.
            guard.CanClose(canClose =>
            {
                if (canClose)
                {
                    closable.Add(current);
                }

                Evaluate(result && canClose, enumerator, closable, callback);
            });
        }
    }

    /// <summary>
    /// The base of conductors: owns the close strategy and makes itself the parent of its items.
    /// </summary>
    public abstract class ConductorBase<T> : Screen, IConductor, IParent<T> where T : class
    {
        private ICloseStrategy<T> closeStrategy;

        public ICloseStrategy<T> CloseStrategy
        {
            get { return closeStrategy ?? (closeStrategy = new DefaultCloseStrategy<T>()); }
            set { closeStrategy = value; }
        }

        public event EventHandler<ActivationProcessedEventArgs> ActivationProcessed = delegate { };

        void IConductor.ActivateItem(object item)
        {
            ActivateItem((T)item);
        }

        void IConductor.DeactivateItem(object item, bool close)
        {
            DeactivateItem((T)item, close);
        }

        IEnumerable IParent.GetChildren()
        {
            return GetChildren();
        }

        public abstract IEnumerable<T> GetChildren();

        public abstract void ActivateItem(T item);

        public abstract void DeactivateItem(T item, bool close);

        protected virtual void OnActivationProcessed(T item, bool success)
        {
            if (item == null)
            {
                return;
            }

            ActivationProcessed(this, new ActivationProcessedEventArgs { Item = item, Success = success });
        }

        /// <summary>
        /// Makes this conductor the parent of the item.
        /// </summary>
        protected virtual T EnsureItem(T newItem)
        {
            var node = newItem as IChild;
            if (node != null && !ReferenceEquals(node.Parent, this))
            {
                node.Parent = this;
            }

            return newItem;
        }
    }

    /// <summary>
    /// A conductor with one active item.
    /// </summary>
    public abstract class ConductorBaseWithActiveItem<T> : ConductorBase<T>, IConductActiveItem where T : class
    {
        private T activeItem;

        public T ActiveItem
        {
            get { return activeItem; }
            set { ActivateItem(value); }
        }

        object IHaveActiveItem.ActiveItem
        {
            get { return ActiveItem; }
            set { ActiveItem = (T)value; }
        }

        /// <summary>
        /// Deactivates (or closes) the active item and activates the new one when this conductor is active.
        /// </summary>
        protected virtual void ChangeActiveItem(T newItem, bool closePrevious)
        {
            ScreenExtensions.TryDeactivate(activeItem, closePrevious);

            newItem = EnsureItem(newItem);

            if (IsActive)
            {
                ScreenExtensions.TryActivate(newItem);
            }

            activeItem = newItem;
            NotifyOfPropertyChange("ActiveItem");
            OnActivationProcessed(activeItem, true);
        }
    }

    /// <summary>
    /// A conductor of one item at a time: activating an item closes the previous one.
    /// </summary>
    public partial class Conductor<T> : ConductorBaseWithActiveItem<T> where T : class
    {
        public override void ActivateItem(T item)
        {
            if (item != null && item.Equals(ActiveItem))
            {
                if (IsActive)
                {
                    ScreenExtensions.TryActivate(item);
                    OnActivationProcessed(item, true);
                }

                return;
            }

            CloseStrategy.Execute(new[] { ActiveItem }, (canClose, items) =>
            {
                if (canClose)
                {
                    ChangeActiveItem(item, true);
                }
                else
                {
                    OnActivationProcessed(item, false);
                }
            });
        }

        public override void DeactivateItem(T item, bool close)
        {
            if (item == null || !item.Equals(ActiveItem))
            {
                return;
            }

            CloseStrategy.Execute(new[] { ActiveItem }, (canClose, items) =>
            {
                if (canClose)
                {
                    ChangeActiveItem(default(T), close);
                }
            });
        }

        public override void CanClose(Action<bool> callback)
        {
            CloseStrategy.Execute(new[] { ActiveItem }, (canClose, items) => callback(canClose));
        }

        protected override void OnActivate()
        {
            ScreenExtensions.TryActivate(ActiveItem);
        }

        protected override void OnDeactivate(bool close)
        {
            ScreenExtensions.TryDeactivate(ActiveItem, close);
        }

        public override IEnumerable<T> GetChildren()
        {
            return new[] { ActiveItem };
        }

        /// <summary>
        /// Conductors of many items.
        /// </summary>
        public partial class Collection
        {
            /// <summary>
            /// A conductor of many items, one of them active: activating an item deactivates the
            /// previous one, which stays in Items; closing the active item activates a neighbour.
            /// </summary>
            public class OneActive : ConductorBaseWithActiveItem<T>
            {
                private readonly BindableCollection<T> items = new BindableCollection<T>();

                public OneActive()
                {
                    items.CollectionChanged += OnItemsChanged;
                }

                public IObservableCollection<T> Items
                {
                    get { return items; }
                }

                public override IEnumerable<T> GetChildren()
                {
                    return items;
                }

                public override void ActivateItem(T item)
                {
                    if (item != null && item.Equals(ActiveItem))
                    {
                        if (IsActive)
                        {
                            ScreenExtensions.TryActivate(item);
                            OnActivationProcessed(item, true);
                        }

                        return;
                    }

                    ChangeActiveItem(item, false);
                }

                public override void DeactivateItem(T item, bool close)
                {
                    if (item == null)
                    {
                        return;
                    }

                    if (!close)
                    {
                        ScreenExtensions.TryDeactivate(item, false);
                        return;
                    }

                    CloseStrategy.Execute(new[] { item }, (canClose, closable) =>
                    {
                        if (canClose)
                        {
                            CloseItemCore(item);
                        }
                    });
                }

                private void CloseItemCore(T item)
                {
                    if (item.Equals(ActiveItem))
                    {
                        var index = items.IndexOf(item);
                        var next = DetermineNextItemToActivate(items, index);
                        ChangeActiveItem(next, true);
                    }
                    else
                    {
                        ScreenExtensions.TryDeactivate(item, true);
                    }

                    items.Remove(item);
                }

                /// <summary>
                /// Picks the item to activate once the item at lastIndex closes: the one before
                /// it, or the one after it when it is the first.
                /// </summary>
                protected virtual T DetermineNextItemToActivate(IList<T> list, int lastIndex)
                {
                    var toRemoveAt = lastIndex - 1;

                    if (toRemoveAt == -1 && list.Count > 1)
                    {
                        return list[1];
                    }

                    if (toRemoveAt > -1 && toRemoveAt < list.Count - 1)
                    {
                        return list[toRemoveAt];
                    }

                    return default(T);
                }

                public override void CanClose(Action<bool> callback)
                {
                    CloseStrategy.Execute(items.ToList(), (canClose, closable) =>
                    {
                        var toClose = closable.ToList();
                        if (!canClose && toClose.Any())
                        {
                            if (toClose.Contains(ActiveItem))
                            {
                                var list = items.ToList();
                                var next = ActiveItem;
                                do
                                {
                                    var previous = next;
                                    next = DetermineNextItemToActivate(list, list.IndexOf(previous));
                                    list.Remove(previous);
                                }
                                while (next != null && toClose.Contains(next));

                                var previousActive = ActiveItem;
                                ChangeActiveItem(next, true);
                                items.Remove(previousActive);
                                toClose.Remove(previousActive);
                            }

                            toClose.OfType<IDeactivate>().Apply(x => x.Deactivate(true));
                            items.RemoveRange(toClose);
                        }

                        callback(canClose);
                    });
                }

                protected override void OnActivate()
                {
                    ScreenExtensions.TryActivate(ActiveItem);
                }

                protected override void OnDeactivate(bool close)
                {
                    if (close)
                    {
                        items.OfType<IDeactivate>().ToList().Apply(x => x.Deactivate(true));
                        items.Clear();
                    }
                    else
                    {
                        ScreenExtensions.TryDeactivate(ActiveItem, false);
                    }
                }

                /// <summary>
                /// Adds a new item to Items; a null item becomes the neighbour of the active item.
                /// </summary>
                protected override T EnsureItem(T newItem)
                {
                    if (newItem == null)
                    {
                        newItem = DetermineNextItemToActivate(items, ActiveItem != null ? items.IndexOf(ActiveItem) : 0);
                    }
                    else
                    {
                        var index = items.IndexOf(newItem);
                        if (index == -1)
                        {
                            items.Add(newItem);
                        }
                        else
                        {
                            newItem = items[index];
                        }
                    }

                    return base.EnsureItem(newItem);
                }

                private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
                {
                    ItemParents.Update(this, items, e);
                }
            }

            /// <summary>
            /// A conductor of many items, all of them active while it is active.
            /// </summary>
            public class AllActive : ConductorBase<T>
            {
                private readonly BindableCollection<T> items = new BindableCollection<T>();
                private readonly bool openPublicItems;

                public AllActive(bool openPublicItems)
                    : this()
                {
                    this.openPublicItems = openPublicItems;
                }

                public AllActive()
                {
                    items.CollectionChanged += OnItemsChanged;
                }

                public IObservableCollection<T> Items
                {
                    get { return items; }
                }

                protected override void OnActivate()
                {
                    items.OfType<IActivate>().ToList().Apply(x => x.Activate());
                }

                protected override void OnDeactivate(bool close)
                {
                    items.OfType<IDeactivate>().ToList().Apply(x => x.Deactivate(close));
                    if (close)
                    {
                        items.Clear();
                    }
                }

                public override void CanClose(Action<bool> callback)
                {
                    CloseStrategy.Execute(items.ToList(), (canClose, closable) =>
                    {
                        var toClose = closable.ToList();
                        if (!canClose && toClose.Any())
                        {
                            toClose.OfType<IDeactivate>().Apply(x => x.Deactivate(true));
                            items.RemoveRange(toClose);
                        }

                        callback(canClose);
                    });
                }

                /// <summary>
                /// With openPublicItems, activates the items held in public properties on the first activation.
                /// </summary>
                protected override void OnInitialize()
                {
                    if (openPublicItems)
                    {
                        GetType().GetProperties()
                            .Where(x => x.Name != "Parent" && typeof(T).IsAssignableFrom(x.PropertyType) && x.GetIndexParameters().Length == 0)
                            .Select(x => x.GetValue(this, null))
                            .OfType<T>()
                            .ToList()
                            .Apply(ActivateItem);
                    }
                }

                public override void ActivateItem(T item)
                {
                    if (item == null)
                    {
                        return;
                    }

                    item = EnsureItem(item);

                    if (IsActive)
                    {
                        ScreenExtensions.TryActivate(item);
                    }

                    OnActivationProcessed(item, true);
                }

                public override void DeactivateItem(T item, bool close)
                {
                    if (item == null)
                    {
                        return;
                    }

                    if (!close)
                    {
                        ScreenExtensions.TryDeactivate(item, false);
                        return;
                    }

                    CloseStrategy.Execute(new[] { item }, (canClose, closable) =>
                    {
                        if (canClose)
                        {
                            ScreenExtensions.TryDeactivate(item, true);
                            items.Remove(item);
                        }
                    });
                }

                public override IEnumerable<T> GetChildren()
                {
                    return items;
                }

                protected override T EnsureItem(T newItem)
                {
                    var index = items.IndexOf(newItem);
                    if (index == -1)
                    {
                        items.Add(newItem);
                    }
                    else
                    {
                        newItem = items[index];
                    }

                    return base.EnsureItem(newItem);
                }

                private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
                {
                    ItemParents.Update(this, items, e);
                }
            }
        }
    }

    /// <summary>
    /// Keeps the Parent of a conductor's items pointing at the conductor.
    /// </summary>
    internal static class ItemParents
    {
        public static void Update(object conductor, IEnumerable items, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    SetParent(e.NewItems, conductor);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    ClearParent(e.OldItems, conductor);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    ClearParent(e.OldItems, conductor);
                    SetParent(e.NewItems, conductor);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    SetParent(items, conductor);
                    break;
            }
        }

        private static void SetParent(IEnumerable children, object conductor)
        {
            if (children == null)
            {
                return;
            }

            foreach (var child in children.OfType<IChild>())
            {
                child.Parent = conductor;
            }
        }

        private static void ClearParent(IEnumerable children, object conductor)
        {
            if (children == null)
            {
                return;
            }

            foreach (var child in children.OfType<IChild>())
            {
                // A removed item's Parent is cleared here only while it still points at this
                // conductor, so an item already adopted by another conductor keeps that parent;
                // Caliburn.Micro's OneActive and AllActive set Parent to null on every removed
                // item.
                if (ReferenceEquals(child.Parent, conductor))
                {
                    child.Parent = null;
                }
            }
        }
    }

    /// <summary>
    /// Helpers that activate, deactivate and close items that may or may not take part in the lifecycle.
    /// </summary>
    public static class ScreenExtensions
    {
        public static void TryActivate(object potentialActivatable)
        {
            var activator = potentialActivatable as IActivate;
            if (activator != null)
            {
                activator.Activate();
            }
        }

        public static void TryDeactivate(object potentialDeactivatable, bool close)
        {
            var deactivator = potentialDeactivatable as IDeactivate;
            if (deactivator != null)
            {
                deactivator.Deactivate(close);
            }
        }

        /// <summary>
        /// Closes the item: deactivates it for good once it agrees to close.
        /// </summary>
        public static void CloseItem(this IConductor conductor, object item)
        {
            conductor.DeactivateItem(item, true);
        }

        public static void CloseItem<T>(this ConductorBase<T> conductor, T item) where T : class
        {
            conductor.DeactivateItem(item, true);
        }
    }
}
