/*
 * Observable list of SelectableObjectT wrappers that adds batch operations, a select-all switch
 * and relayed item events for WPF binding. Inserting or setting an item attaches two handlers. One
 * is on the wrapper and raises AllSelected when its Selected changes; the other is on the wrapped
 * object, when it implements INotifyPropertyChanged, and forwards its changes through
 * BusinessObjectPropertyChanged. AddRange and RemoveRange set a flag that mutes per-item
 * collection events, then raise a single Reset. Collection events go to each handler in turn, on
 * that handler's dispatcher thread when its target is a DispatcherObject, and each one is followed
 * by an AllSelected change so that counters refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;

namespace BriviRen.Framework
{
    public class SelectableObjectListT<T> : ObservableCollection<SelectableObjectT<T>> 
    {
        #region Overrides of ObservableCollection<SelectableObjectT<T>>

        /// <summary>
        /// This event has its own subscriber list, read by OnCollectionChanged.
        /// base.OnCollectionChanged is never called, so these are the only collection listeners
        /// notified.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged;

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // suppress OnCollectionChanged while a batch of items is added or removed
            if (!suppressOnCollectionChanged)
            {
                using (BlockReentrancy())
                {
                    var eventHandler = CollectionChanged;
                    if (eventHandler == null)
                        return;

                    foreach (NotifyCollectionChangedEventHandler handler in eventHandler.GetInvocationList())
                    {
                        // A handler whose target is a DispatcherObject owned by another thread is
                        // marshalled with a synchronous Invoke at DataBind priority. Other
                        // handlers run on the calling thread.
                        var target = handler.Target as System.Windows.Threading.DispatcherObject;
                        if ((target != null) && !target.CheckAccess())
                            target.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.DataBind, handler, this, new object[] { e });
                        else
                            handler(this, e);
                    }
                }
                // we need to update all selected properties for the counters to
                // notify being refreshed when items are added or removed.
                // notify UI only
                OnPropertyChanged(new PropertyChangedEventArgs("AllSelected"));
            }

        }

        /// <summary>
        /// True while AddRange or RemoveRange runs, so per-item Add and Remove events are swallowed
        /// and only the closing Reset is sent.
        /// </summary>
        private bool suppressOnCollectionChanged;
        /// <summary>
        /// True while the AllSelected setter flips every item, so the item handlers do not each
        /// raise AllSelected; the setter raises it once at the end.
        /// </summary>
        private bool suppressAllSelectedChanged;
        
        #endregion

        /// <summary>
        /// Manage the all-selected value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DispatchItemChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Selected" && !suppressAllSelectedChanged)
            {
                // notify UI
                OnPropertyChanged(new PropertyChangedEventArgs("AllSelected"));
            }
        }
        /// <summary>
        /// Dispatch all change events of the business entity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DispatchItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender passed on is the wrapped business object, not its SelectableObjectT
            // wrapper.
            if (_itemPropertyChanged != null) _itemPropertyChanged(sender, e);
        }


        #region COnstructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectableObjectListT()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="collection">SelectableObjectT list elements</param>
        public SelectableObjectListT(IEnumerable<SelectableObjectT<T>> collection)
        {
            // Goes through the batch AddRange, so a null collection throws ArgumentNullException
            // and no per-item events are raised.
            AddRange(collection);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="list">SelectableObjectT list elements</param>
        public SelectableObjectListT(List<SelectableObjectT<T>> list)
        {
            AddRange(list);
        }
        /// <summary>
        /// Constructor to support XmlSerializer
        /// </summary>
        /// <param name="list">Business Object list</param>
        public SelectableObjectListT(List<T> list)
        {
            // Each business object is wrapped by AddRange(IEnumerable<T>). A null list throws
            // ArgumentNullException.
            AddRange(list);
        }
        /// <summary>
        /// Constructor to support XmlSerializer
        /// </summary>
        /// <param name="collection">Business Object list</param>
        public SelectableObjectListT(IEnumerable<T> collection)
        {
            AddRange(collection);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Add Business object entities collection 
        /// </summary>
        /// <param name="items"></param>
        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException("items");

            // An empty input sends no Reset at all. Any() and the loop each enumerate items, so a
            // lazily built sequence is evaluated twice.
            if (items.Any())
            {
                try
                {
                    suppressOnCollectionChanged = true;
                    foreach (var item in items)
                    {
                        var selectableItem = new SelectableObjectT<T>(item, false);
                        this.Add(selectableItem);
                    }
                }
                finally
                {
                    // The finally clears the flag and sends Reset even if an Add throws part way,
                    // so listeners resync with whatever was added.
                    suppressOnCollectionChanged = false;
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }
        /// <summary>
        /// Add Selectable object entities collection 
        /// </summary>
        /// <param name="items"></param>
        public void AddRange(IEnumerable<SelectableObjectT<T>> items)
        {
            if (items == null)
                throw new ArgumentNullException("items");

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
        /// Remove from the list
        /// </summary>
        /// <param name="items"></param>
        public void RemoveRange(IEnumerable<SelectableObjectT<T>> items)
        {
            if (items == null)
                throw new ArgumentNullException("items");

            if (items.Any())
            {
                try
                {
                    suppressOnCollectionChanged = true;
                    foreach (var item in items)
                    {
                        // Each item is found by equality, and items that are not in the list are
                        // skipped without error.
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
        /// Get first selected item
        /// </summary>
        /// <returns></returns>
        public T GetFirstSelectedItem()
        {
            // Returns default(T) both when nothing is selected and when the first selected wrapper
            // holds a default value.
            var item = this.Items.Where(m => m.Selected).FirstOrDefault();
            if (item != null)
                return item.Item;
            return default(T);
        }
        /// <summary>
        /// Get all selected items
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> GetAllSelectedItem()
        {
            // This is a lazy query, so Selected is read when the result is enumerated, not when
            // the method is called.
            return (from item in this.Items where item.Selected select item.Item);
        }
        
        #endregion

        /// <summary>
        /// Notification when a business object property changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Exposes the base class's protected PropertyChanged publicly; this is the event that
            // carries AllSelected.
            add { base.PropertyChanged += value; }
            remove { base.PropertyChanged -= value; }
        }

        /// <summary>
        /// Subscribers of BusinessObjectPropertyChanged. They are invoked directly, without the
        /// dispatcher marshalling used for collection events.
        /// </summary>
        private PropertyChangedEventHandler _itemPropertyChanged;

        public event PropertyChangedEventHandler BusinessObjectPropertyChanged
        {
            add { _itemPropertyChanged += value; }
            remove { _itemPropertyChanged -= value; }
        }
        /// <summary>
        /// If all business objects selected
        /// </summary>
        public bool AllSelected
        {
            get
            {
                // An empty list is never all-selected. For example, 3 items with 3 selected gives
                // true, and 3 items with 2 selected gives false.
                return Count > 0 && TotalSelectedItems == Count;
            }
            set
            {
                // Muting stops each item from raising AllSelected, so a list of 100 items produces
                // one notification instead of 100.
                suppressAllSelectedChanged = true;
                foreach (SelectableObjectT<T> item in Items)
                {
                    item.Selected = value;
                }
                suppressAllSelectedChanged = false;
                OnPropertyChanged(new PropertyChangedEventArgs("AllSelected"));
            }
        }


        /// <summary>
        /// Gets the total number of selected items
        /// </summary>
        public int TotalSelectedItems
        {
            get
            {
                var selectedCount = 0;
                // The count is recomputed on every read with no cache, so each AllSelected read
                // costs one pass over the list.
                foreach (SelectableObjectT<T> item in Items)
                {
                    if (item.Selected)
                    {
                        selectedCount = selectedCount + 1;
                    }
                }
                return selectedCount;

            }
        }
        /// <summary>
        /// Remove all selected items and return them
        /// </summary>
        public IEnumerable<SelectableObjectT<T>>  RemoveSelectedItems()
        {
            // Selected items are gathered into a separate list first because the collection cannot
            // be changed while Items is being enumerated.
            List<SelectableObjectT<T>> lstSelectedItems = new List<SelectableObjectT<T>>();
            foreach (SelectableObjectT<T> item in Items)
            {
                if (item.Selected)
                {
                    lstSelectedItems.Add(item);
                }
            }
            // Removal runs as a batch, so listeners get one Reset. The removed wrappers are
            // returned with Selected still true.
            this.RemoveRange(lstSelectedItems);
            return lstSelectedItems;
        }
        
        protected override void ClearItems()
        {
            foreach (SelectableObjectT<T> item in Items)
            {
                // Handlers are detached before the base class clears the list, because afterwards
                // the items can no longer be reached through it.
                item.PropertyChanged -= DispatchItemChanged;
                var busObj = item.Item as INotifyPropertyChanged;
                if (busObj != null)
                {
                    busObj.PropertyChanged -= DispatchItemPropertyChanged;
                }
            }
            base.ClearItems();
        }

        protected override void InsertItem(int index, SelectableObjectT<T> item)
        {
            // Handlers are attached before the base insert raises its Add event, so a listener
            // reacting to the add sees the item already wired.
            item.PropertyChanged += DispatchItemChanged;
            var busObj = item.Item as INotifyPropertyChanged;
            if (busObj != null)
            {
                busObj.PropertyChanged += DispatchItemPropertyChanged;
            }
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            // The bounds check guards only the unhooking. An out-of-range index still reaches
            // base.RemoveItem, which throws ArgumentOutOfRangeException.
            if (index >= 0 && index < Items.Count)
            {
                Items[index].PropertyChanged -= DispatchItemChanged;
                var busObj = Items[index].Item as INotifyPropertyChanged;
                if (busObj != null)
                {
                    busObj.PropertyChanged -= DispatchItemPropertyChanged;
                }
            }
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, SelectableObjectT<T> item)
        {
            // The incoming wrapper and its business object are hooked up before the base class
            // stores the item and raises Replace.
            item.PropertyChanged += DispatchItemChanged;
            var busObj = item.Item as INotifyPropertyChanged;
            if (busObj != null)
            {
                busObj.PropertyChanged += DispatchItemPropertyChanged;
            }
            base.SetItem(index, item);
        }

    }
}
