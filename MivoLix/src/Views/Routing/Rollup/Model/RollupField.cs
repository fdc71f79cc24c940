/*
 * Holds one rollup-field option as an ID/Value string pair, built from RollupField elements. The
 * view model's Save runs only when one of these and a source record type are both selected.
 */
using System;
using System.ComponentModel;

namespace MivoLix.Views.Routing.Rollup.Model
{
    /// <summary>
    /// 2016-09-09 - User Story: [BR2] Review the Route Pair Rollup Field Syntax
    /// </summary>
    public class RollupField : INotifyPropertyChanged, ICloneable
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
                // Raises PropertyChanged on every assignment, even when the value does not change.
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        public RollupField()
        {
        }
        public RollupField(string id, string value)
        {
            ID = id;
            Value = value;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public object Clone()
        {
            // Shallow copy: the clone keeps the original's strings and its PropertyChanged
            // subscribers.
            return MemberwiseClone();
        }
    }
}
