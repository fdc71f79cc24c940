// Stand-in for Caliburn.Micro 1.x: PropertyChangedBase, property change notification on the UI thread.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Caliburn.Micro
{
    /// <summary>
    /// Serializable, as Caliburn.Micro 1.x marks it on WPF: the properties of derived models are
    /// written by Json.NET and the XML serializer (a DataContract would make Json.NET write only
    /// DataMember members, that is nothing).
    /// </summary>
    [Serializable]
    public class PropertyChangedBase : INotifyPropertyChangedEx
    {
        public PropertyChangedBase()
        {
            IsNotifying = true;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public bool IsNotifying { get; set; }

        public virtual void Refresh()
        {
            NotifyOfPropertyChange(string.Empty);
        }

        /// <summary>
        /// Raises PropertyChanged for the property; without a name, for every property.
        /// </summary>
        public virtual void NotifyOfPropertyChange(string propertyName = "")
        {
            if (IsNotifying)
            {
                Execute.OnUIThread(() => OnPropertyChanged(new PropertyChangedEventArgs(propertyName)));
            }
        }

        public virtual void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            NotifyOfPropertyChange(property.GetMemberInfo().Name);
        }

        /// <summary>
        /// Raises PropertyChanged at once on the calling thread, without going through the UI
        /// thread.
        /// </summary>
        public virtual void RaisePropertyChangedEventImmediately(string propertyName)
        {
            if (IsNotifying)
            {
                OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged(this, e);
        }
    }
}
