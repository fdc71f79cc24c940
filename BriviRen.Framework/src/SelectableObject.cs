/*
 * Pairs business objects with a bindable Selected flag and keeps a list of those pairs that
 * reports selection and content changes to WPF bindings. SelectableObjectList subscribes to each
 * wrapper as it is inserted, and to the wrapped object when it implements INotifyPropertyChanged.
 * Selected changes come back as an AllSelected notice, and changes on wrapped objects are passed
 * on through BusinessObjectPropertyChanged. Range methods turn off collection notices while they
 * loop and then send one Reset. SelectableObjectT offers the same flag with a parameterless
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;

namespace BriviRen.Framework
{
    /// <summary>
    /// Wraps a business object with a bindable selection flag.
    /// </summary>
    public class SelectableObject<BusinessObjectType> : BaseNotifyPropertyChanged, IDisposable
    {
        #region Variables
        #endregion

        #region Constructors
        /// <summary>
        /// Both values are assigned through the property setters, so each one raises its change
        /// notice during construction.
        /// </summary>
        public SelectableObject(BusinessObjectType p_Item, bool p_Selected)
        {
            Item = p_Item;
            Selected = p_Selected;
        }

        #endregion

        #region Properties

        private bool _Selected;
        public bool Selected
        {
            get
            {
                return _Selected;
            }
            set
            {
                // There is no equality check, so assigning the same value still raises Selected,
                // and an owning list turns that into an AllSelected notice.
                _Selected = value;
                NotifyPropertyChanged("Selected");
            }
        }

        private BusinessObjectType _Item;
        public BusinessObjectType Item
        {
            get
            {
                return _Item;
            }
            set
            {
                // The owning list subscribes to the wrapped object only when this wrapper is
                // inserted, so assigning a new Item afterwards does not move that subscription to
                // the new object.
                _Item = value;
                NotifyPropertyChanged("Item");
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Raises Selected again on the UI thread without waiting. It does nothing when no
        /// dispatcher is given.
        /// </summary>
        public void NotifySelectedChanged(Dispatcher p_UIDispatcher)
        {
            if (p_UIDispatcher == null)
            {
                return;
            }
            
            Action l_UIAction = () => { NotifyPropertyChanged("Selected"); };
            p_UIDispatcher.BeginInvoke(l_UIAction);
        }
        #endregion

        #region Methods

        public void Dispose()
        {

        }
        #endregion
    }

    /// <summary>
    /// Observable list of selectable wrappers. It batches range changes into a single reset,
    /// forwards item events, and notifies handlers on their own dispatcher threads.
    /// </summary>
    public class SelectableObjectList<BusinessObjectType> : ObservableCollection<SelectableObject<BusinessObjectType>>
    {
        #region Variables
        /// <summary>
        /// While this is true, OnCollectionChanged drops notices entirely rather than queueing
        /// them. Only the range methods set it, and their finally blocks clear it before sending
        /// the Reset.
        /// </summary>
        private bool suppressOnCollectionChanged = false;
        /// <summary>
        /// Set only by the AllSelected setter, so that changing N items raises one AllSelected
        /// notice instead of N+1.
        /// </summary>
        private bool suppressAllSelectedChanged = false;
        #endregion

        #region Constructors

        public SelectableObjectList()
            : base()
        {
        }

        /// <summary>
        /// The given wrappers are added as they are and keep their own Selected state. Each one is
        /// hooked through InsertItem.
        /// </summary>
        public SelectableObjectList(IEnumerable<SelectableObject<BusinessObjectType>> collection)
        {
            this.AddRange(collection);
        }
        public SelectableObjectList(List<SelectableObject<BusinessObjectType>> list)
        {
            this.AddRange(list);
        }

        /// <summary>
        /// Wraps every object unselected. Because these constructors call AddRange, a null list
        /// throws ArgumentNullException.
        /// </summary>
        public SelectableObjectList(List<BusinessObjectType> list)
        {
            this.AddRange(list);
        }

        public SelectableObjectList(IEnumerable<BusinessObjectType> collection)
        {
            this.AddRange(collection);
        }
        #endregion

        #region Methods
        public void AddRange(IEnumerable<BusinessObjectType> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // Empty input raises no Reset at all. Any enumerates the sequence once and the loop
            // enumerates it again, so a lazy sequence is evaluated twice.
            if (items.Any())
            {
                try
                {
                    // Suppresses the per-item notifications during the bulk add. The finally block
                    // sends one Reset even if an add throws part-way.
                    suppressOnCollectionChanged = true;

                    foreach (var item in items)
                    {
                        // Add goes through InsertItem, so each new wrapper is hooked before it is
                        // stored.
                        SelectableObject<BusinessObjectType> newItem = new SelectableObject<BusinessObjectType>(item, false);
                        this.Add(newItem);
                    }
                }
                finally
                {
                    suppressOnCollectionChanged = false;
                    // Only CollectionChanged is held back during the loop; the base Add still
                    // raises its Count and indexer property notices once per item.
                    // OnCollectionChanged also raises AllSelected after the Reset.
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }

        }

        public void AddRange(IEnumerable<SelectableObject<BusinessObjectType>> items)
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
                        // A wrapper that is already in the list is stored a second time and hooked
                        // twice, so each of its Selected changes reaches
                        // DispatchSelectablePropertyChanged twice.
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

        public void RemoveRange(IEnumerable<SelectableObject<BusinessObjectType>> items)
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
                        // Items not in the list are skipped by Remove without error, but a Reset
                        // is still raised.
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

        /// <summary>
        /// Scans in list order and returns null when the list is empty or nothing is selected.
        /// </summary>
        public SelectableObject<BusinessObjectType> GetFirstSelectedItem()
        {
            foreach (SelectableObject<BusinessObjectType> item in this.Items)
            {
                if (item.Selected)
                {
                    return item;
                }
            }
            return null;
        }
        #endregion

        #region Events
        /// <summary>
        /// This event is overridden so OnCollectionChanged can call each handler on its own
        /// dispatcher.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged;
        /// <summary>
        /// This exposes the base collection's protected PropertyChanged publicly, so subscribers
        /// receive Count, indexer and AllSelected notices.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                base.PropertyChanged += value;
            }
            remove
            {
                base.PropertyChanged -= value;
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!suppressOnCollectionChanged)
            {
                // BlockReentrancy stops handlers from changing the collection while the
                // notification is being delivered.
                using (this.BlockReentrancy())
                {
                    // The delegate is copied once, so handlers that are added or removed during
                    // delivery do not change this round.
                    NotifyCollectionChangedEventHandler eh = CollectionChanged;

                    // With no subscribers, AllSelected is still raised before returning, and the
                    // using block releases the reentrancy guard on that return.
                    if (eh == null)
                    {
                        this.OnPropertyChanged(new PropertyChangedEventArgs("AllSelected"));
                        return;
                    }

                    // Handlers are called one at a time so that each can be sent to the thread
                    // that owns its target. Handlers whose target is not a DispatcherObject, or is
                    // null for static methods, run on the current thread.
                    foreach (NotifyCollectionChangedEventHandler eventHandler in eh.GetInvocationList())
                    {
                        //for messaging across different dispatchers/threads, 
                        DispatcherObject obj = eventHandler.Target as DispatcherObject;
                        if (obj != null && !obj.CheckAccess())
                        {
                            // A handler owned by another dispatcher is called there synchronously
                            // at DataBind priority, so this thread waits until that handler
                            // finishes.
                            obj.Dispatcher.Invoke(DispatcherPriority.DataBind, eventHandler, this, e);
                        }
                        else
                        {
                            eventHandler(this, e);
                        }
                    }
                }

                // Any collection change may flip AllSelected, so it is raised here as well as
                // through the item Selected events.
                this.OnPropertyChanged(new PropertyChangedEventArgs("AllSelected"));
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// For example, 3 items with 3 selected give true, 3 items with 2 selected give false, and
        /// 0 items give false.
        /// </summary>
        public bool AllSelected
        {
            get
            {
                // An empty list is never reported as all selected.
                return Count > 0 && TotalSelectedItems == Count;
            }

            set
            {
                // Suppresses the per-item AllSelected notices while every item is set, then raises
                // the change once.
                suppressAllSelectedChanged = true;
                // Each assignment raises Selected on the wrapper, which
                // DispatchSelectablePropertyChanged ignores while the flag is set. On an empty
                // list, only the final AllSelected notice is raised.
                foreach (SelectableObject<BusinessObjectType> item in this.Items)
                {
                    item.Selected = value;
                }
                suppressAllSelectedChanged = false;
                this.OnPropertyChanged(new PropertyChangedEventArgs("AllSelected"));
            }
        }

        /// <summary>
        /// Recounted by a full scan on every read, so each AllSelected read also walks the whole
        /// list.
        /// </summary>
        public long TotalSelectedItems
        {
            get
            {
                long total = 0;
                foreach (SelectableObject<BusinessObjectType> item in this.Items)
                {
                    // ++total writes the incremented value back, so each selected item adds
                    // exactly one. For example, flags true, false, true give 2.
                    total = item.Selected ? ++total : total;
                }
                return total;
            }
        }
        #endregion

        public IEnumerable<SelectableObject<BusinessObjectType>> RemoveSelectedItems()
        {
            List<SelectableObject<BusinessObjectType>> deletedItems = new List<SelectableObject<BusinessObjectType>>();
            foreach (SelectableObject<BusinessObjectType> item in this.Items)
            {
                if (item.Selected)
                {
                    deletedItems.Add(item);
                }
            }
            // Selected items are gathered first, because removing them while looping over Items
            // would fail.
            RemoveRange(deletedItems);
            // The returned wrappers have already been unhooked by RemoveItem during RemoveRange,
            // and removing them raised one Reset.
            return deletedItems;
        }

        #region Event Handlers

        /// <summary>
        /// The sender passed to handlers is the wrapped business object, not its SelectableObject
        /// wrapper.
        /// </summary>
        public event PropertyChangedEventHandler BusinessObjectPropertyChanged;
        private void DispatchSelectablePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Selected matters here. Item changes on a wrapper are not forwarded anywhere.
            if (e.PropertyName == "Selected")
            {
                if (!suppressAllSelectedChanged)
                {
                    OnPropertyChanged(new PropertyChangedEventArgs("AllSelected"));
                }
            }
        }

        private void DispatchBusinessObjectPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (BusinessObjectPropertyChanged != null)
            {
                BusinessObjectPropertyChanged(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Unhooks every item before clearing so the removed wrappers and objects no longer call
        /// this list.
        /// </summary>
        protected override void ClearItems()
        {
            // Clearing still raises the base Reset through OnCollectionChanged, which also raises
            // AllSelected.
            foreach (SelectableObject<BusinessObjectType> item in this.Items)
            {
                item.PropertyChanged -= this.DispatchSelectablePropertyChanged;

                INotifyPropertyChanged itemObj = item.Item as INotifyPropertyChanged;
                if(itemObj != null)
                {
                    itemObj.PropertyChanged -= this.DispatchBusinessObjectPropertyChanged;
                }
            }

            base.ClearItems();
        }

        /// <summary>
        /// Wrappers whose Item does not implement INotifyPropertyChanged are still hooked for
        /// Selected, but nothing is forwarded for their business object.
        /// </summary>
        protected override void InsertItem(int index, SelectableObject<BusinessObjectType> item)
        {
            item.PropertyChanged += this.DispatchSelectablePropertyChanged;

            INotifyPropertyChanged itemObj = item.Item as INotifyPropertyChanged;
            if (itemObj != null)
            {
                itemObj.PropertyChanged += this.DispatchBusinessObjectPropertyChanged;
            }

            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            // An out-of-range index skips the unhooking, and base.RemoveItem then throws
            // ArgumentOutOfRangeException.
            if (index >= 0 && index < this.Items.Count)
            {
                this.Items[index].PropertyChanged -= this.DispatchSelectablePropertyChanged;

                INotifyPropertyChanged itemObj = this.Items[index].Item as INotifyPropertyChanged;
                if (itemObj != null)
                {
                    itemObj.PropertyChanged -= this.DispatchBusinessObjectPropertyChanged;
                }
            }

            base.RemoveItem(index);
        }

        /// <summary>
        /// The new item is hooked, but the item it replaces stays subscribed.
        /// </summary>
        protected override void SetItem(int index, SelectableObject<BusinessObjectType> item)
        {
            item.PropertyChanged += this.DispatchSelectablePropertyChanged;

            INotifyPropertyChanged itemObj = item.Item as INotifyPropertyChanged;
            if (itemObj != null)
            {
                itemObj.PropertyChanged += this.DispatchBusinessObjectPropertyChanged;
            }

            base.SetItem(index, item);
        }
    }

    /// <summary>
    /// Selection wrapper that has a parameterless constructor, for uses that need one.
    /// </summary>
    public class SelectableObjectT<T> : BaseNotifyPropertyChanged
    {
        private bool selected;
        private T item;

        public T Item
        {
            get
            {
                return item;
            }
            set
            {
                item = value;
                NotifyPropertyChanged("Item");
            }
        }

        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
                NotifyPropertyChanged("Selected");
            }
        }

        /// <summary>
        /// Item starts as default(T), which is null for reference types. Both setters raise their
        /// notices here.
        /// </summary>
        public SelectableObjectT()
        {
            Item = default(T);
            Selected = false;
        }

        public SelectableObjectT(T item, bool selected)
        {
            Item = item;
            Selected = selected;
        }

        /// <summary>
        /// Same behavior as SelectableObject.NotifySelectedChanged: BeginInvoke queues the notice
        /// and returns at once, and the notice is raised later on the dispatcher's thread.
        /// </summary>
        public void NotifySelectedChanged(Dispatcher p_UIDispatcher)
        {
            if (p_UIDispatcher == null)
            {
                return;
            }

            Action l_UIAction = () => { NotifyPropertyChanged("Selected"); };
            p_UIDispatcher.BeginInvoke(l_UIAction);
        }
    }
}
