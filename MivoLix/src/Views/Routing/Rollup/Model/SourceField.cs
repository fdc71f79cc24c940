/*
 * Holds an ID and Value pair that raises PropertyChanged when either is set, so bound views
 * refresh. Clone produces a shallow copy of the pair.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace MivoLix.Views.Routing.Rollup.Model
{
    public class SourceField : INotifyPropertyChanged, ICloneable
    {
        private string _id;
        private string _value;

        public event PropertyChangedEventHandler PropertyChanged;

        public string ID
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("ID");
            }
        }

        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        public SourceField()
        {

        }
        public SourceField(string id, string value)
        {
            // Going through the setters raises change events, but none has subscribers yet.
            ID = id; Value = value;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the handler first stops a concurrent unsubscribe from nulling it between the
            // check and the call.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public object Clone()
        {
            // The copy also carries the PropertyChanged delegate, so the clone notifies the same
            // subscribers.
            return MemberwiseClone();
        }
    }
}
