using System;
using Caliburn.Micro;
using System.Windows.Threading;

namespace MivoLix.Models.RoutingPlan
{


    /// <summary>
    /// Provides a wrapper around an object to give it a selected state.
    /// </summary>
    /// <typeparam name="T">The type of object being wrapped.</typeparam>
    public class SelectableObject<T> : PropertyChangedBase, IDisposable
    {
        #region Constructors

        /// <summary>
        /// Setting both properties raises PropertyChanged for each, which an owning list will see.
        /// </summary>
        public SelectableObject(T item, bool selected)
        {
            this.Item = item;
            this.Selected = selected;
        }

        #endregion // Constructors

        #region Public Properties

        T item;

        /// <summary>
        /// Gets/sets the wrapped item.
        /// </summary>
        public T Item
        {
            get { return item; }
            set
            {
                item = value;
                this.NotifyOfPropertyChange(() => this.Item);
            }
        }

        bool selected;

        /// <summary>
        /// Gets/sets whether the wrapped item is selected.
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                this.NotifyOfPropertyChange(() => this.Selected);
            }
        }

        #endregion // Public Properties

        #region Public Methods
        /// <summary>
        /// Raise the PropertyChangedEvent for the Selected property.
        /// </summary>
        /// <param name="p_UIDispatcher">Gui Dispatcher</param>
        public void NotifySelectedChanged(Dispatcher p_UIDispatcher)
        {
            if (p_UIDispatcher == null)
                return;

            Action selectedChanged = () =>
            {
                NotifyOfPropertyChange(() => Selected);
            };
            p_UIDispatcher.BeginInvoke(selectedChanged);
        }

        #endregion // Public Methods

        /// <summary>
        /// Holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
