/*
 * Keeps a tally of error entries, one per error color, and uses it to filter a list that the
 * caller supplies. AddError, RemoveError and ChangeErrorCode match entries by the color string
 * that ErrorColor.Colors gives for a code, so codes with the same color share one entry and its
 * count. OnFilter attaches FilterErrorItems to the default collection view of the list from the
 * items callback. An item then passes when its color, read through the color callback, belongs to
 * an entry marked IsShowed, or when no entry is marked. ErrorObject is one entry, with its code,
 * count and shown flag, and it notifies bindings when any of them changes.
 */
using System;
using System.Windows.Threading;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using Caliburn.Micro;
using BriviRen.Framework;


namespace MivoLix.Views.Common
{
    public delegate bool removeErrorsListDelegate(IEnumerable list);


    public class ErrorsListModel : BaseNotifyPropertyChanged
    {
        private Dispatcher UIDispatcher;

        /// <summary>
        /// Returns the list that OnFilter filters; it may return null, and then OnFilter does
        /// nothing.
        /// </summary>
        private getItemsListDelegate _OnGetItemsListCallBack;
        /// <summary>
        /// Given one item of that list, returns its color string, which FilterErrorItems compares
        /// with the entries' colors.
        /// </summary>
        private getItemErrorColorDelegate _OnGetErrorColor;

        // Bindable Collection
        private BindableCollection<ErrorObject> _ErrorsList;

        /// <summary>
        /// Colors are compared ignoring case. If no entry is shown, every item passes, so a view
        /// with nothing ticked shows all items. The loop returns at the first shown entry whose
        /// color matches.
        /// </summary>
        protected bool FilterErrorItems(object item)
        {
            string errorColor = _OnGetErrorColor.Invoke(item);
            bool isNothingShowed = true;

            foreach (ErrorObject _error in _ErrorsList)
            {
                if (_error.IsShowed)
                {
                    isNothingShowed = false;
                    if (string.Compare(_error.errorColor, errorColor, true) == 0)
                        return true;
                }
            }

            return isNothingShowed;
        }

        public ErrorsListModel(Dispatcher p_UIDispatcher, getItemsListDelegate p_OnGetItemsListCallBack, getItemErrorColorDelegate p_OnGetErrorColor)
        {
            if (p_UIDispatcher == null || p_OnGetErrorColor == null || p_OnGetItemsListCallBack == null)
                throw new System.Exception("Cannot create ErrorsListModel object. The parameter must not be NULL");

            UIDispatcher = p_UIDispatcher;
            _OnGetItemsListCallBack = p_OnGetItemsListCallBack;
            _OnGetErrorColor = p_OnGetErrorColor;
            ErrorsList = new BindableCollection<ErrorObject>();
        }

        /// <summary>
        /// Moves one unit of count from the old code's color entry to the new code's entry. If both
        /// codes give the same color, nothing changes. For example, if the old entry has count 1
        /// and there is no new entry, the old entry drops to 0 and is removed, and a new entry with
        /// count 1 is added. That new entry's IsShowed is left at its default of false.
        /// </summary>
        public void ChangeErrorCode(ItemErrorCode p_OldErrorCode, ItemErrorCode p_NewErrorCode)
        {
            ErrorObject p_removedObj = null;
            ErrorObject p_addedObj = null;
            string oldColor = ErrorColor.Colors(p_OldErrorCode);
            string newColor = ErrorColor.Colors(p_NewErrorCode);

            if (oldColor != newColor)
            {
                // Because the two colors differ, no entry can match both branches.
                foreach (ErrorObject _error in ErrorsList)
                {
                    if (_error.errorColor == oldColor)
                    {
                        _error.count--;
                        p_removedObj = _error;
                    }
                    else if (_error.errorColor == newColor)
                    {
                        _error.count++;
                        p_addedObj = _error;
                    }
                }

                if (p_removedObj != null && p_removedObj.count == 0)
                    ErrorsList.Remove(p_removedObj);

                if (p_addedObj == null)
                    ErrorsList.Add(new ErrorObject { count = 1, errorCode = p_NewErrorCode });
            }
        }

        public void OnFilter()
        {
            if (_OnGetItemsListCallBack == null)
            {
                return;
            }

            IList _ItemsList = _OnGetItemsListCallBack.Invoke();
            if (_ItemsList == null)
                return;

            // GetDefaultView returns the shared view for this list instance. Removing the
            // predicate before adding it keeps a single copy attached, and setting Filter again
            // makes the view apply it anew.
            ICollectionView _view = CollectionViewSource.GetDefaultView(_ItemsList);
            _view.Filter -= new Predicate<object>(FilterErrorItems);

            _view = CollectionViewSource.GetDefaultView(_ItemsList);
            _view.Filter += new Predicate<object>(FilterErrorItems);
        }

        /// <summary>
        /// An existing entry of the same color only gains p_iCount; its IsShowed flag and code stay
        /// as they are. For example, adding 3 to an entry with count 2 gives 5. p_IsShowed matters
        /// only when a new entry is created.
        /// </summary>
        public void AddError(ItemErrorCode p_errorCode, bool p_IsShowed, int p_iCount = 1)
        {
            bool existInList = false;
            string p_color = ErrorColor.Colors(p_errorCode);

            foreach (ErrorObject _error in ErrorsList)
            {
                if (_error.errorColor == p_color)
                {
                    existInList = true;
                    _error.count = _error.count + p_iCount;
                    break;
                }
            }

            if (!existInList)
            {
                ErrorsList.Add(new ErrorObject { errorCode = p_errorCode, count = p_iCount, IsShowed = p_IsShowed });
            }
        }

        /// <summary>
        /// A color with no entry is ignored. An entry whose count falls below 1 is removed;
        /// removing 5 from a count of 2 also removes it.
        /// </summary>
        public void RemoveError(ItemErrorCode p_errorCode, int p_iCount = 1)
        {
            string p_color = ErrorColor.Colors(p_errorCode);

            foreach (ErrorObject _error in ErrorsList)
            {
                if (_error.errorColor == p_color)
                {
                    _error.count = _error.count - p_iCount;
                    if (_error.count < 1)
                    {
                        ErrorsList.Remove(_error);
                    }

                    // Returning straight after Remove ends the foreach, so the loop never steps
                    // past a collection it has just changed.
                    return;
                }
            }
        }

        /// <summary>
        /// Makes new ErrorObject instances, so changing counts or flags in the copy leaves this
        /// model's entries untouched. The color and description follow from the copied code.
        /// </summary>
        public BindableCollection<ErrorObject> CloneErrorsList()
        {
            if (ErrorsList == null)
            {
                return null;
            }

            BindableCollection<ErrorObject> returnObject = new BindableCollection<ErrorObject>();
            ErrorObject _it;
            foreach (ErrorObject _error in ErrorsList)
            {
                _it = new ErrorObject();
                _it.errorCode = _error.errorCode;
                _it.count = _error.count;
                _it.IsShowed = _error.IsShowed;

                returnObject.Add(_it);
            }
            return returnObject;
        }

        public void Clear()
        {
            // Empties the same collection instance instead of replacing it, so anything bound to
            // ErrorsList keeps its reference and is told through the collection's own change
            // events.
            _ErrorsList.Clear();
        }

        public BindableCollection<ErrorObject> ErrorsList
        {
            get { return _ErrorsList; }
            set
            {
                _ErrorsList = value;
                NotifyPropertyChanged("ErrorsList");
            }
        }
    }

    public class ErrorObject : BaseNotifyPropertyChanged
    {
        private ItemErrorCode _errorCode;
        private int _count;

        private bool _IsShowed;

        /// <summary>
        /// A new entry starts with count 1, which the object initializers in this file then
        /// overwrite.
        /// </summary>
        public ErrorObject()
        {
            count = 1;
            _IsShowed = false;
        }

        public ItemErrorCode errorCode
        {
            get { return _errorCode; }
            // errorColor and errorDescription are computed from the code, so their notifications
            // are raised here as well.
            set
            {
                _errorCode = value;
                NotifyPropertyChanged("errorCode");
                NotifyPropertyChanged("errorColor");
                NotifyPropertyChanged("errorDescription");
            }
        }

        public string errorColor
        {
            get
            {
                return ErrorColor.Colors(_errorCode);
            }
        }

        public int count
        {
            get { return _count; }
            set
            {
                _count = value;
                NotifyPropertyChanged("count");
            }
        }

        public string errorDescription
        {
            // The code's enum name is used as the key for LanguageResource.
            get { return LanguageResource.GetLanguage(errorCode.ToString()); }
        }

        public bool IsShowed
        {
            get { return _IsShowed; }
            set
            {
                _IsShowed = value;
                NotifyPropertyChanged("IsShowed");
            }
        }
    }


}
