/*
 * Keeps SelectableObject<T> wrappers in an observable collection and adds bulk add and remove,
 * select-all and selection counting. Every inserted wrapper is subscribed to, and so is its
 * wrapped item when that item raises change notifications. A wrapper's Selected change refreshes
 * AllSelected, and item changes are forwarded through BusinessObjectPropertyChanged.
 * CollectionChanged is replaced by the class's own event, whose handlers run on their dispatcher's
 * thread when needed. The bulk methods silence that event while they work and then raise a single
 * Reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Collections.Specialized;

namespace MivoLix.Models.RoutingPlan
{
    /// <summary>
    /// A collection of selectable and non-selectable objects.
    /// </summary>
    public class SelectableObjectList<T> : ObservableCollection<SelectableObject<T>>
    {
        #region Private Members

        //Will be set to true when adding item from other container
        private bool suppressOnCollectionChanged;
        /// <summary>
        /// True only while the AllSelected setter is updating items, so the per-item Selected
        /// changes do not each raise an AllSelected notification.
        /// </summary>
        private bool suppressAllSelectedChanged;
        //Propagate from individual item to container
        private PropertyChangedEventHandler _itemPropertyChanged;
        #endregion

        #region Override Collection

        /// <summary>
        /// Overriding the event gives the collection its own subscriber list. OnCollectionChanged
        /// below raises only this event and never calls the base raise method.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged;

        #region OnCollectionChanged
        /// <summary>
        /// While a bulk operation has set the suppression flag, nothing is raised at all. The bulk
        /// method raises one Reset after clearing the flag.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!suppressOnCollectionChanged)
            {
                // BlockReentrancy marks the collection busy for the base class's reentrancy check
                // while the handlers run.
                using (BlockReentrancy())
                {
                    NotifyCollectionChangedEventHandler eventHandler = CollectionChanged;
                    // With no CollectionChanged subscribers, the method returns here, before the
                    // AllSelected notification below.
                    if (eventHandler == null)
                        return;
                    foreach (NotifyCollectionChangedEventHandler handler in eventHandler.GetInvocationList())
                    {
                        // Handlers owned by a dispatcher object on another thread run
                        // synchronously through that object's dispatcher at DataBind priority. All
                        // others run on the calling thread. Every handler receives the same event
                        // arguments object.
                        var dispatcherObject = handler.Target as DispatcherObject;
                        if (dispatcherObject != null && !dispatcherObject.CheckAccess())
                            dispatcherObject.Dispatcher.Invoke(DispatcherPriority.DataBind, handler, this, e);
                        else
                            handler(this, e);
                    }
                }
                //Any collection change may flip AllSelected => force notify
                OnPropertyChanged(new PropertyChangedEventArgs("AllSelected"));
            }
        }
        #endregion
        #region DispatchItemChange
        /// <summary>
        /// Only the wrapper's Selected changes matter here. The AllSelected setter turns this off
        /// while it sets every item, so it can raise one notification at the end.
        /// </summary>
        private void DispatchItemChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Selected" && !suppressAllSelectedChanged)
                OnPropertyChanged(new PropertyChangedEventArgs("AllSelected"));
            //Else nothing
        }
        #endregion
        #region DispatchItemPropertyChanged
        /// <summary>
        /// Forwards a wrapped item's own change notification to BusinessObjectPropertyChanged
        /// subscribers, with that wrapped item, not the wrapper, as sender.
        /// </summary>
        void DispatchItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_itemPropertyChanged != null)
                _itemPropertyChanged(sender, e);
            //Else nothing
        }
        #endregion

        #endregion


        /// <summary>
        /// Init a new instance of SelectableObjectList
        /// </summary>
        public SelectableObjectList()
        {
        }

        /// <summary>
        /// Constructors run AddRange before anyone can subscribe, so their single Reset reaches no
        /// handlers. A null argument throws ArgumentNullException.
        /// </summary>
        public SelectableObjectList(IEnumerable<SelectableObject<T>> collection)
        {
            this.AddRange(collection);
        }
        public SelectableObjectList(List<SelectableObject<T>> list)
        {
            this.AddRange(list);
        }
        #region AddRange from List/Collection
        /// <summary>
        /// Plain items are wrapped as unselected through the IEnumerable&lt;T&gt; AddRange
        /// overload.
        /// </summary>
        public SelectableObjectList(List<T> list)
        {
            this.AddRange(list);
        }
        public SelectableObjectList(IEnumerable<T> collection)
        {
            this.AddRange(collection);
        }
        #endregion

        #region AddRange

        /// <summary>
        /// Null throws, and an empty sequence changes nothing and raises no event. Any() and the
        /// loop each enumerate the sequence, so it is walked twice. Each item gets a new unselected
        /// wrapper. The finally block clears the flag and raises one Reset even if an Add throws
        /// partway, so listeners resync with whatever was added.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            if (items.Any())
            {
                try
                {

                    // Only CollectionChanged is silenced. ObservableCollection still raises its
                    // Count and indexer PropertyChanged notifications on every Add.
                    suppressOnCollectionChanged = true;
                    foreach (var item in items)
                    {
                        SelectableObject<T> selectable = new SelectableObject<T>(item, false);
                        this.Add(selectable);
                    }
                }
                finally
                {
                    suppressOnCollectionChanged = false;
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }
        #endregion

        #region AddRange, RemoveRange

        /// <summary>
        /// Same bulk pattern for ready-made wrappers, which keep their own Selected state. Adding a
        /// wrapper that is already in the list stores it twice and subscribes its handlers twice.
        /// </summary>
        public void AddRange(IEnumerable<SelectableObject<T>> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            if (items.Any())
            {
                try
                {
                    suppressOnCollectionChanged = true;

                    foreach (var item in items)
                    {
                        this.Add(item);
                    }
                }
                finally
                {
                    suppressOnCollectionChanged = false;
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        /// <summary>
        /// Removes each given wrapper once, using Collection.Remove's equality. Wrappers not in the
        /// list are skipped, yet a Reset is still raised whenever the input is non-empty.
        /// </summary>
        public void RemoveRange(IEnumerable<SelectableObject<T>> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            if (items.Any())
            {
                try
                {
                    suppressOnCollectionChanged = true;

                    foreach (var item in items)
                    {
                        this.Remove(item);
                    }
                }
                finally
                {
                    suppressOnCollectionChanged = false;
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        #endregion // AddRange

        /// <summary>
        /// Returns the first selected wrapper in index order, or null when none is selected or the
        /// list is empty.
        /// </summary>
        public SelectableObject<T> GetFirstSelectedItem()
        {
            foreach (var item in Items)
            {
                if (item.Selected)
                {
                    return item;
                }
            }
            return null;
        }

        #region Property
        #region PropertyChanged
        /// <summary>
        /// Required to override PropertyChanged to support AllSelected
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            // ObservableCollection exposes PropertyChanged only to derived classes. This public
            // event forwards subscriptions to it, so outside code can hear the AllSelected
            // notifications raised through OnPropertyChanged.
            add { base.PropertyChanged += value; }
            remove { base.PropertyChanged -= value; }
        }
        #endregion
        #region BusinessObjectPropertyChanged
        /// <summary>
        /// Event with underlying object is changed
        /// </summary>
        public event PropertyChangedEventHandler BusinessObjectPropertyChanged
        {
            // Stores subscribers in the private delegate that DispatchItemPropertyChanged invokes.
            add { _itemPropertyChanged += value; }
            remove { _itemPropertyChanged -= value; }
        }
        #endregion
        #region AllSelected property handling

        #region All selected
        /// <summary>
        /// Toggle all items in the collection -
        /// * All items to false => set all property to false
        /// * otherwise => set all property to true
        /// </summary>
        public bool AllSelected
        {
            get
            {
                // An empty list is never all selected. Example: three wrappers with two selected
                // gives 2 != 3, so false. Every read rescans all items.
                return (this.Count > 0) && (this.TotalSelectedItems == this.Count);
            }
            set
            {
                // Without this flag, each item change would raise its own AllSelected
                // notification. With it, setting 100 items raises one notification, after the
                // loop.
                suppressAllSelectedChanged = true;
                foreach (var item in this.Items)
                {
                    item.Selected = value;
                }
                suppressAllSelectedChanged = false;
                OnPropertyChanged(new PropertyChangedEventArgs("AllSelected"));

            }
        }
        #endregion
        #region TotalSelectedItems
        /// <summary>
        /// Count the total selected item
        /// </summary>
        public int TotalSelectedItems
        {
            // Counted afresh by a full scan on every read; nothing is cached.
            get
            {
                int selected = 0;
                foreach (SelectableObject<T> item in this.Items)
                {
                    if (item.Selected)
                        selected++;
                }
                return selected;
            }
        }
        #endregion
        #region RemoveSelectedItems
        /// <summary>
        /// Remove all selected items in the collection
        /// * Add selected item to new list
        /// * Notice: when viewmodel binding with this container, 
        ///           it will also clear the list
        /// </summary>
        public IEnumerable<SelectableObject<T>> RemoveSelectedItems()
        {
            // The selected wrappers are gathered into a separate list first, because removing from
            // Items while looping over it would invalidate the enumerator. With no selection, the
            // empty list makes RemoveRange do nothing and no event is raised. The removed wrappers
            // are returned with Selected still true.
            List<SelectableObject<T>> selectedItems = new List<SelectableObject<T>>();
            //Get all selected items
            foreach (var item in this.Items)
            {
                if (item.Selected)
                {
                    selectedItems.Add(item);
                }
            }
            //Remove selected items
            this.RemoveRange(selectedItems);
            return selectedItems;
        }
        #endregion
        #endregion
        #endregion

        #region Override Methods
        #region ClearItems
        /// <summary>
        /// Unsubscribing with a new delegate works because delegates compare equal by target and
        /// method, so this removes the handlers InsertItem added. It must happen before
        /// base.ClearItems drops the references.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (SelectableObject<T> item in this.Items)
            {
                item.PropertyChanged -= new PropertyChangedEventHandler(DispatchItemChanged);
                if (item.Item is INotifyPropertyChanged)
                {
                    ((INotifyPropertyChanged)item.Item).PropertyChanged -= new PropertyChangedEventHandler(DispatchItemPropertyChanged);
                }
            }
            base.ClearItems();
        }
        #endregion

        #region InsertItem
        /// <summary>
        /// Add and Insert both pass through here, so every stored wrapper is subscribed. Whether
        /// the wrapped item is also subscribed depends on the wrapped object's type at this moment.
        /// </summary>
        protected override void InsertItem(int index, SelectableObject<T> item)
        {
            item.PropertyChanged += new PropertyChangedEventHandler(DispatchItemChanged);
            if (item.Item is INotifyPropertyChanged)
            {
                ((INotifyPropertyChanged)item.Item).PropertyChanged += new PropertyChangedEventHandler(DispatchItemPropertyChanged);
            }
            base.InsertItem(index, item);
        }
        #endregion
        #region RemoveItem
        protected override void RemoveItem(int index)
        {
            // Unsubscribes only for an in-range index. The base call then throws
            // ArgumentOutOfRangeException for a bad one.
            if (index >= 0 && index < this.Items.Count)
            {
                this.Items[index].PropertyChanged -= new PropertyChangedEventHandler(DispatchItemChanged);
                if (this.Items[index].Item is INotifyPropertyChanged)
                {
                    ((INotifyPropertyChanged)this.Items[index].Item).PropertyChanged -= new PropertyChangedEventHandler(DispatchItemPropertyChanged);
                }
            }
            base.RemoveItem(index);
        }
        #endregion
        #region SetItem
        /// <summary>
        /// Replacement through the indexer subscribes the incoming wrapper the same way InsertItem
        /// does.
        /// </summary>
        protected override void SetItem(int index, SelectableObject<T> item)
        {
            item.PropertyChanged += new PropertyChangedEventHandler(DispatchItemChanged);
            if (item.Item is INotifyPropertyChanged)
            {
                ((INotifyPropertyChanged)item.Item).PropertyChanged += new PropertyChangedEventHandler(DispatchItemPropertyChanged);
            }
            base.SetItem(index, item);
        }
        #endregion
        #endregion
    }
}
