/*
 * Bindable row describing one rollup: the field it feeds, the source record type, field, state,
 * status and date field it draws from, and a selection flag. Every setter stores the value and
 * then raises a change notification. It is the item type that XmlRollup serializes to XML.
 */
using BriviRen.Services.Models;

namespace MivoLix.Views.Goal.Class
{
    public class RollupVO : NotifyPropertyChangedBase
    {
        private bool _isChecked;
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                this.RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// The ID is a string here, while RollupFields, which carries the same source fields, uses
        /// an int ID.
        /// </summary>
        private string _ID;
        public string ID
        {
            // Like most setters here, this one calls RaisePropertyChanged with no name, leaving
            // the name raised to NotifyPropertyChangedBase, whereas IsChecked and SourceRecordType
            // pass theirs explicitly.
            set
            {
                this._ID = value;
                this.RaisePropertyChanged();
            }
            get
            {
                return _ID;
            }
        }
        private string _rollupField;
        public string RollupField
        {
            get
            {
                return _rollupField;
            }
            set
            {
                this._rollupField = value;
                this.RaisePropertyChanged();
            }
        }

        private string _sourceRecordType;
        public string SourceRecordType
        {
            get
            {
                return _sourceRecordType;
            }
            set
            {
                this._sourceRecordType = value;
                this.RaisePropertyChanged("SourceRecordType");
            }
        }

        private string _sourceField;
        public string SourceField
        {
            get
            {
                return _sourceField;
            }
            set
            {
                _sourceField = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// State and status are separate strings; neither is checked against the source record
        /// type.
        /// </summary>
        private string _sourceRecordTypeState;
        public string SourceRecordTypeState
        {
            get
            {
                return _sourceRecordTypeState;
            }
            set
            {
                _sourceRecordTypeState = value;
                this.RaisePropertyChanged();
            }
        }

        private string _sourceRecordTypeStatus;
        public string SourceRecordTypeStatus
        {
            get
            {
                return _sourceRecordTypeStatus;
            }
            set
            {
                _sourceRecordTypeStatus = value;
                this.RaisePropertyChanged();
            }
        }

        private string _dateField;
        public string DateField
        {
            get
            {
                return _dateField;
            }
            set
            {
                _dateField = value;
                this.RaisePropertyChanged();
            }
        }
    }
}
